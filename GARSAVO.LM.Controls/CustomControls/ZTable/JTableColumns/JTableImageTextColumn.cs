using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns
{
    /// <summary>
    /// 图标加文字列（机器资料/扩展卡资料）
    /// </summary>
    public class JTableImageTextColumn : DataGridViewColumn
    {
        public JTableImageTextColumn()
        {
            this.CellTemplate = new JTableImageTextCell_();
        }
    }
}
