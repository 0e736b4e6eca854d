/*
 * Column whose CellTemplate is a JTableDeleteCell_, which the grid copies for each new row.
 */
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns
{
    public class JTableDeleteColumn : DataGridViewColumn
    {
        public JTableDeleteColumn()
        {
            this.CellTemplate = new JTableDeleteCell_(); ;
        }

    }
}
