using System.ComponentModel;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZViewControl.CustomDesigners;

namespace GARSAVO.LM.Controls.CustomControls.ZViewControl
{
    /// <summary>
    /// JViewControl 的一页
    /// </summary>
    [Designer(typeof(JViewPageDesigner))]
    public class JViewPage : Panel
    {
    }
}
