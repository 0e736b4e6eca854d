/*
 * A grid column whose new cells are cloned from a JTableResourceStateCell_ template set in its
 * constructor.
 */
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns
{
    public class JTableResourceStateColumn : DataGridViewColumn
    {
        public JTableResourceStateColumn()
            : base()
        {
            this.CellTemplate = new JTableResourceStateCell_();
        }
    }
}
