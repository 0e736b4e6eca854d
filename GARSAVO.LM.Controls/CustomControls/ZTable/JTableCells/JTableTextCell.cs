using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells
{
    /// <summary>
    /// 文本单元格
    /// </summary>
    public class JTableTextCell : DataGridViewTextBoxCell
    {
    }
}
