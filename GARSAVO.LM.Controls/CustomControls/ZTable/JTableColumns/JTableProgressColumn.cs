using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns
{
    /// <summary>
    /// 进度列（隐藏，绑定 _Progress）
    /// </summary>
    public class JTableProgressColumn : DataGridViewTextBoxColumn
    {
    }
}
