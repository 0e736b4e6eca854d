/*
 * Defines a DataGridView column whose cell template is a JTableCopyCell_, so new cells in this
 * column are created from that template.
 */
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns
{
    /// <summary>
    /// 表列
    /// </summary>
    public class JTabelCopyColumn : DataGridViewColumn
    {
        /// <summary>
        /// 表列
        /// </summary>
        public JTabelCopyColumn()
        {
            CellTemplate = new JTableCopyCell_();
        }
    }
}
