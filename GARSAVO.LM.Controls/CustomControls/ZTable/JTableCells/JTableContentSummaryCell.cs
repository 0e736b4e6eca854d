using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells
{
    /// <summary>
    /// 简介链接单元格
    /// </summary>
    public class JTableContentSummaryCell : DataGridViewLinkCell
    {
        /// <summary>
        /// 复制时带上 UseColumnTextForLinkValue（Mono 的 DataGridViewLinkCell.Clone 不复制它），
        /// 行单元格才显示列文字“简介”
        /// </summary>
        public override object Clone()
        {
            JTableContentSummaryCell cell = (JTableContentSummaryCell)base.Clone();
            cell.UseColumnTextForLinkValue = this.UseColumnTextForLinkValue;
            return cell;
        }
    }
}
