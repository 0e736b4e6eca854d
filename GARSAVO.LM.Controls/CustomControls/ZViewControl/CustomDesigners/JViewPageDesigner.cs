using System.Windows.Forms.Design;

namespace GARSAVO.LM.Controls.CustomControls.ZViewControl.CustomDesigners
{
    /// <summary>
    /// 页面的设计器：页面可以包容控件,JViewControlDesinger 只接受带这个设计器的控件
    /// </summary>
    public class JViewPageDesigner : ParentControlDesigner
    {
    }
}
