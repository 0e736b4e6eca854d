using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZScrollView
{
    /// <summary>
    /// 可滚动的面板
    /// </summary>
    public class JScrollView : Panel
    {
    }
}
