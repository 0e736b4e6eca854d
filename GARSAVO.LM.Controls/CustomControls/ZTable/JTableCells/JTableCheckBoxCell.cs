/*
 * A grid check-box cell whose value is an integer and which draws its own tick. It lets the base
 * cell paint everything except the content, then draws a 13-pixel box centred in the cell. Any
 * exception while painting is swallowed, so a bad value leaves the cell unpainted rather than
 * stopping the grid.
 */
using System;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells
{
    public class JTableCheckBoxCell : DataGridViewCheckBoxCell
    {
        /// <summary>
        /// The grid parses and stores this cell's values as int, so the column's TrueValue and
        /// FalseValue must be integers to match.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return typeof(int); //checkbox的返回值类型
            }
        }

        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Clearing the flag here keeps the icon out of both the base painting and the drawing
            // below.
            paintParts &= ~(DataGridViewPaintParts.ErrorIcon); ;         //错误提示用鼠标进入区域事件实现
            
            try
            {
                // The box and its tick are drawn here, ticked when the bound value ("1"/"0") is the
                // column's TrueValue: Mono's own drawing ticks only a bool or CheckState value.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
                if ((paintParts & DataGridViewPaintParts.ContentForeground) != 0)
                {
                    // Centring example: a cell 60 wide at X 0 puts the box at X (60 - 13) / 2 = 23
                    // with integer division. The box is ticked only when the value's text equals
                    // TrueValue's text, so 1 against TrueValue 1 is ticked and null is never
                    // ticked.
                    CheckBoxRenderer.DrawCheckBox(graphics, new System.Drawing.Point(cellBounds.X + (cellBounds.Width - 13) / 2, cellBounds.Y + (cellBounds.Height - 13) / 2),
                        value != null && TrueValue != null && value.ToString() == TrueValue.ToString() ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
                }
            }
            catch (Exception)
            {
                 
            }
        }
           
           
    }

        
 
}
