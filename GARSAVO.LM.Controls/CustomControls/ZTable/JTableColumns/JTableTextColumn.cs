/*
 * A text box column that replaces its default cell template with JTableTextCell for every new row.
 */
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns
{
    public class JTableTextColumn : DataGridViewTextBoxColumn
    {
        public JTableTextColumn()
            : base()
        {
            this.CellTemplate = new JTableTextCell();
        }
    }
}
