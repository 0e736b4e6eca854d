using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZGridView.ZTextGridView
{
    /// <summary>
    /// 文本网格的选项:居中显示文字,选中的选项用橙色文字
    /// </summary>
    [ToolboxItem(false)]
    public class JTextGridViewItem : Control
    {
        /// <summary>
        /// 选项的 ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 是否是当前选中的选项
        /// </summary>
        public bool Selected { get; set; }

        public JTextGridViewItem()
        {
            Cursor = Cursors.Hand;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle,
                Selected ? Color.FromArgb(255, 133, 52) : ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
