/*
 * Paints the frame of a DataGridView cell but never its value: border, background, focus rectangle
 * and error icon, each only when its flag is set in paintParts. Subclasses call this Paint first
 * and then draw their own content on top. The background uses the selection color only for a
 * selected cell whose caller asked for the selection background. The focus rectangle appears only
 * on the grid's current cell while the grid has focus.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells
{
    /// <summary>
    /// JTable DataGridView Cell抽象类
    /// </summary>
    public abstract class JTableCell : DataGridViewCell
    {
        /// <summary>
        /// Reporting object lets the cell hold a value of any type; subclasses decide how to render
        /// it.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return typeof(object);
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // No base painting: DataGridViewCell.Paint draws nothing on .NET, while Mono's draws the
            // value as text and throws for a cell without its own Style.

            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // BorderWidths packs the thickness of each border side into the Left/Top/Right/Bottom
            // fields of a Rectangle rather than describing a real area.
            Rectangle bounds = BorderWidths(advancedBorderStyle);
            // Despite its name, this holds the area inside the borders, which is filled with the
            // background so the border just drawn stays visible.
            Rectangle borderWidhts = new Rectangle(cellBounds.Left + bounds.Left, cellBounds.Top + bounds.Top,
                cellBounds.Width - bounds.Right, cellBounds.Height - bounds.Bottom);
            bool isSelected = (cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected;
            Color backColor;
            // Both conditions are needed: a selected cell painted without the SelectionBackground
            // flag falls back to the normal BackColor.
            if (isSelected && (paintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground)
            {
                backColor = cellStyle.SelectionBackColor;
            }
            else
            {
                backColor = cellStyle.BackColor;
            }
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                using (SolidBrush backColorBrush = new SolidBrush(backColor))
                {
                    graphics.FillRectangle(backColorBrush, borderWidhts);
                }
            }

            // Shrinking the inner area by the style's padding places the focus rectangle inside
            // the padding.
            Padding padding = cellStyle.Padding;
            borderWidhts.Offset(padding.Right, cellStyle.Padding.Top);
            borderWidhts.Width -= cellStyle.Padding.Horizontal;
            borderWidhts.Height -= cellStyle.Padding.Vertical;
            Point currentCellAddress = DataGridView.CurrentCellAddress;
            if (currentCellAddress.X == ColumnIndex
                && DataGridView.CurrentCellAddress.Y == RowIndex
                && (paintParts & DataGridViewPaintParts.Focus) == DataGridViewPaintParts.Focus
                && DataGridView.Focused)
            {
                Rectangle focusRect = borderWidhts;
                ControlPaint.DrawFocusRectangle(graphics, focusRect);
            }
            if ((paintParts & DataGridViewPaintParts.ErrorIcon) == DataGridViewPaintParts.ErrorIcon
                && DataGridView.ShowCellErrors && !String.IsNullOrEmpty(errorText))
            {
                // GetErrorIconBounds gives bounds relative to the cell, so they are shifted by the
                // cell's origin before painting.
                Rectangle iconsBounds = GetErrorIconBounds(graphics, cellStyle, rowIndex);
                iconsBounds.Offset(cellBounds.X, cellBounds.Y);
                PaintErrorIcon(graphics, iconsBounds, cellBounds, errorText);
            }
        }

      
    }
}
