using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells
{
    /// <summary>
    /// 资源状态单元格：显示 _State 对应的状态文字
    /// </summary>
    public class JTableResourceStateCell_ : JTableCell
    {
        /// <summary>
        /// 各状态的文字，下标为 ResourceState 的值
        /// </summary>
        private static readonly string[] stateTexts = { "未下载", "等待下载", "就绪下载", "下载中", "已下载", "下载暂停", "下载错误",
            "等待复制", "就绪复制", "复制中", "已复制", "复制取消", "复制错误", "已删除", "其他错误", "已拷贝" };

        public override Type FormattedValueType
        {
            get { return typeof(string); }
        }

        /// <summary>
        /// 状态值转为文字；空值为 Null，无法识别的值为 Error
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            uint state;
            try
            {
                state = (value == null || value == DBNull.Value) ? 0 : Convert.ToUInt32(value);
            }
            catch
            {
                state = (uint)ResourceState.Error;
            }
            return stateTexts[state < stateTexts.Length ? state : (uint)ResourceState.Error];
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            paintParts &= ~DataGridViewPaintParts.Focus;
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            if ((paintParts & DataGridViewPaintParts.ContentForeground) == DataGridViewPaintParts.ContentForeground)
            {
                TextRenderer.DrawText(graphics, formattedValue as string, cellStyle.Font, cellBounds, cellStyle.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
