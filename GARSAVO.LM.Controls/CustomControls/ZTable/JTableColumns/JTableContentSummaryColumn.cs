using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns
{
    /// <summary>
    /// Link column whose cells show "简介" as the link text.
    /// </summary>
    public class JTableContentSummaryColumn : DataGridViewLinkColumn
    {
        public JTableContentSummaryColumn()
        {
            // New rows copy this template, so every cell in the column is a summary cell.
            this.CellTemplate = new JTableContentSummaryCell();
            // Text "简介" is set by the designer once the column is in its grid: Mono's Text
            // setter invalidates the column in its grid and throws while there is none.
        }
    }
}
