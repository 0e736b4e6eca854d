/*
 * Draws a cell's value as text in a format chosen by its owning column: byte counts as sizes,
 * sizes per second, dates as yyyy-MM-dd, teacher names looked up through LocalCache, or plain
 * ToString. Paint lets the base class draw the background, border and error icon, then draws the
 * text across the full cellBounds using the column's TextFormatFlags. Teacher names are kept per
 * cell in a dictionary keyed by the raw value, so LocalCache is asked once for each distinct value
 * a cell shows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells
{
    /// <summary>
    /// DataGridView列格式单元格
    /// </summary>
    public class JTableFormatCell : JTableCell
    {
        [Serializable]
        public enum JTableTextCellFormatType
        {
            Text,//默认，显示文本
            DataSize,//数据大小
            DownloadSpeed, //下载速度
            Date,
            Teacher
        }
        /// <summary>
        /// 显示格式化类型
        /// </summary>
        private JTableTextCellFormatType formatType = JTableTextCellFormatType.Text;
        /// <summary>
        /// VerticalCenter and Text stay in effect only while the owning column is not a
        /// JTabelFormatColumn; otherwise both fields are overwritten from the column on every
        /// paint.
        /// </summary>
        private TextFormatFlags textFormatFlags = TextFormatFlags.VerticalCenter;

        /// <summary>
        /// Per-cell memo of teacher names; entries are added on first lookup and never removed.
        /// </summary>
        private Dictionary<object, string> dicTeacher = new Dictionary<object, string>();

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
           object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
           DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Clearing the Focus flag means these cells never draw a focus rectangle, even on the
            // current cell.
            paintParts &= ~DataGridViewPaintParts.Focus;
            // Any exception from conversion, lookup or drawing is caught, leaving the cell with
            // whatever was painted before it was thrown.
            try
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);
                if ((paintParts & DataGridViewPaintParts.ContentForeground) == DataGridViewPaintParts.ContentForeground)
                {
                    JTabelFormatColumn jfcolumn = this.OwningColumn as JTabelFormatColumn;
                    if (jfcolumn != null)
                    {
                        textFormatFlags = jfcolumn.TextFormatFlags;
                        formatType = jfcolumn.FormatType;
                    }
                    // Null, DBNull and values whose text is empty draw nothing beyond the base
                    // frame.
                    if (value == DBNull.Value || value == null || value.ToString() == "")
                    {
                        return;
                    }
                    switch (formatType)
                    {
                        case JTableTextCellFormatType.DataSize:
                                  // Convert.ToInt64 throws on non-numeric text; the catch below
                                  // then leaves the cell showing only its frame.
                                  TextRenderer.DrawText(graphics, FormatDataSize(Convert.ToInt64(value)),
                                    cellStyle.Font, cellBounds,
                                    cellStyle.ForeColor, textFormatFlags);
                            break;
                       
                        case JTableTextCellFormatType.DownloadSpeed:
                                  // Example: 2097152 becomes "2.00M", drawn as "2.00M/S".
                                  TextRenderer.DrawText(graphics, string.Format("{0}/S",FormatDataSize( Convert.ToInt64(value))),
                                  cellStyle.Font, cellBounds,
                                  cellStyle.ForeColor, textFormatFlags);
                            break;
                        case JTableTextCellFormatType.Date:
                            // Convert.ToDateTime accepts DateTime values and parsable strings; the
                            // time part is dropped by the format.
                            TextRenderer.DrawText(graphics, string.Format("{0:yyyy-MM-dd}",Convert.ToDateTime(value)),
                                 cellStyle.Font, cellBounds,
                                 cellStyle.ForeColor, textFormatFlags);
                            break;
                        case JTableTextCellFormatType.Teacher:
                            string teacher = "";
                            // The first paint of a value queries LocalCache and stores the result;
                            // later paints of the same value in this cell reuse it.
                            if (!dicTeacher.ContainsKey(value))
                            {
                                teacher = LocalCache.GetTeacherName(value);
                                dicTeacher.Add(value, teacher);
                            }
                            else {
                                teacher =dicTeacher[value] ;
                            }
                            TextRenderer.DrawText(graphics, teacher,
                                 cellStyle.Font, cellBounds,
                                 cellStyle.ForeColor, textFormatFlags);
                            break;
                        // Text and any other mode draw the value's ToString unchanged.
                        default:
                            TextRenderer.DrawText(graphics, value.ToString(), cellStyle.Font, cellBounds,
                                cellStyle.ForeColor, textFormatFlags);
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #region 格式化数据大小
        /// <summary>
        /// 格式化数据大小
        /// </summary>
        /// <param name="dataByteLength">数据字节大小</param>
        /// <returns>返回格式化结果</returns>
        static string FormatDataSize(long dataByteLength)
        {
            // Integer division picks the largest unit the value reaches, then floating division
            // gives two decimals. Example: 1536 / 1073741824 and 1536 / 1048576 are 0, 1536 / 1024
            // is 1, so the result is 1536 / 1024.0 = "1.50K"; 500 reaches no unit and gives
            // "500B".
            if (dataByteLength / 1073741824 != 0) //GB         
                return string.Format("{0}G", (dataByteLength / 1073741824.0).ToString("0.00"));
            else if (dataByteLength / 1048576 != 0) //MB
                return string.Format("{0}M", (dataByteLength / 1048576.0).ToString("0.00"));
            else if (dataByteLength / 1024 != 0) //KB
                return string.Format("{0}K", (dataByteLength / 1024.0).ToString("0.00"));
            else//B
                return string.Format("{0}B", dataByteLength);

        }
        #endregion
    }
}
