/*
 * Provides a DataGridView checkbox column whose new cells are cloned from a JTableCheckBoxCell
 * template.
 */
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns
{
    public class JTabelCheckBoxColumn:System.Windows.Forms.DataGridViewCheckBoxColumn
    {
        public JTabelCheckBoxColumn():base()
        {
            CellTemplate = new JTableCheckBoxCell();
        }
    }
}
