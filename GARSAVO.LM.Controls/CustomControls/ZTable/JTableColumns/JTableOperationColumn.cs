/*
 * Column whose CellTemplate is a JTableOperationCell_, which the grid copies whenever it creates
 * this column's cells.
 */
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns
{
    public class JTableOperationColumn : DataGridViewColumn
    {
        public JTableOperationColumn()
        {
            JTableOperationCell_ op = new JTableOperationCell_();
            this.CellTemplate = op;
        }
    }
}
