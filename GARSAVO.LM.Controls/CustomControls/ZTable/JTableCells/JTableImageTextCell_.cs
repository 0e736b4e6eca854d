/*
 * A table cell that adds an icon and a label for two specific values on top of the base JTableCell
 * painting. After the base paint, a value of 机器资料 or 扩展卡资料 gets its skin image, looked up by key,
 * and the same text drawn beside it. Any other value, and any null or DBNull value, gets only the
 * base painting. All cells share one static icon size of 17 by 17.
 */
using System;
using System.Windows.Forms;
using GARSAVO.LM.Common.SysResources.Skins;
using System.Drawing;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells
{
    public class JTableImageTextCell_ : JTableCell
    {
        /// <summary>
        /// 重写绘制行为
        /// </summary>
        /// <param name="graphics">图片</param>
        /// <param name="clipBounds">范围</param>
        /// <param name="cellBounds">范围</param>
        /// <param name="rowIndex">行数</param>
        /// <param name="cellState">状态</param>
        /// <param name="value">值</param>
        /// <param name="formattedValue">值</param>
        /// <param name="errorText">错误描述</param>
        /// <param name="cellStyle">样式</param>
        /// <param name="advancedBorderStyle">边框</param>
        /// <param name="paintParts">绘制模型</param>
        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            paintParts &= ~(DataGridViewPaintParts.ErrorIcon); ;         //错误提示用鼠标进入区域事件实现
            // The base paint runs first, so the background and borders lie under the icon and text
            // drawn next.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            // Empty cells stop here after their background has been painted.
            if (value == System.DBNull.Value || value == null)
                return;
            SizeF textSize = new SizeF();
            RectangleF iconRectangle = new RectangleF();
            // This is skipped when the grid repaints other parts only, for example the selection
            // background.
            if ((paintParts & DataGridViewPaintParts.ContentForeground) == DataGridViewPaintParts.ContentForeground)
            {
                if (value.ToString() == "机器资料")
                {
                    textSize = graphics.MeasureString("机器资料", cellStyle.Font);
                    // Icon placement: 1 pixel in from the left and centred by integer division, so
                    // a cell 30 high puts the 17-pixel icon 6 pixels down.
                    iconRectangle = new RectangleF(new PointF(cellBounds.X + 1, cellBounds.Y + (cellBounds.Height - resourceStateImageSize.Height) / 2), resourceStateImageSize);
                    graphics.DrawImage(SkinResourcesManager.GetImage("Table_State_machine"), iconRectangle);
                    // The text starts 5 pixels after the icon, at cellBounds.X + 23, and is
                    // centred by its measured height; a text 18 high in a cell 30 high sits 6
                    // pixels down.
                    iconRectangle = new RectangleF(new PointF(
                        iconRectangle.X + resourceStateImageSize.Width + 5,
                        cellBounds.Y + (cellBounds.Height - textSize.Height) / 2),
                        textSize);
                    graphics.DrawString("机器资料", cellStyle.Font, new SolidBrush(cellStyle.ForeColor), iconRectangle);
                }
                else if (value.ToString() == "扩展卡资料")
                {
                    textSize = graphics.MeasureString("扩展卡资料", cellStyle.Font);
                    iconRectangle = new RectangleF(new PointF(cellBounds.X + 1, cellBounds.Y + (cellBounds.Height - resourceStateImageSize.Height) / 2), resourceStateImageSize);
                    graphics.DrawImage(SkinResourcesManager.GetImage("Table_State_card"), iconRectangle);
                    iconRectangle = new RectangleF(new PointF(
                        iconRectangle.X + resourceStateImageSize.Width + 5,
                        cellBounds.Y + (cellBounds.Height - textSize.Height) / 2),
                        textSize);
                    graphics.DrawString("扩展卡资料", cellStyle.Font, new SolidBrush(cellStyle.ForeColor), iconRectangle);
                }
            }
        }

        /// <summary>
        /// This size is used both to place the icon and as the text's left offset, so changing it
        /// moves both.
        /// </summary>
        private static Size resourceStateImageSize = new Size(17, 17);
    }
}
