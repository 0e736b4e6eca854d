/*
 * A clickable grid cell that draws its own content rather than leaving it to the base Control.
 * Depending on DisplayStyle, it centres a text string, centres an image loaded from ImagePath, or
 * stacks the image above the text. The four content properties are plain field holders. All
 * drawing happens in OnPaintBackground, which reads those fields on every repaint and reloads the
 * image file each time. Group links the item to a JGridViewGroup, but nothing here reads it.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace GARSAVO.LM.Controls.CustomControls.ZGridView.ZExGridView
{
    /// <summary>
    /// GridView控件项(可以是文本、图像及文本和图像的组合),仅允许JGridView控件创建
    /// </summary>
    [ToolboxItem(false)]
    public class JGridViewItem:Control
    {
        /// <summary>
        /// 文字
        /// </summary>
        private string text = string.Empty;
        /// <summary>
        /// 图片地址
        /// </summary>
        private string imagePath = string.Empty;
        /// <summary>
        /// 超链接
        /// </summary>
        private string hyperlink = string.Empty;

        /// <summary>
        /// 显示方式
        /// </summary>
        private JGridViewItemDisplayStyle displayStyle = JGridViewItemDisplayStyle.Text;

        /// <summary>
        /// 文字属性
        /// </summary>
        public override string Text
        {
            // Replaces the base Text with a private field, so setting it neither raises
            // TextChanged nor updates the base text; the new value appears on the next paint.
            get { return text; }
            set { this.text = value; }
        }

        /// <summary>
        /// 控件项的图片路径
        /// </summary>
        public string ImagePath
        {
            get { return imagePath; }
            // This path is used only for non-Text styles, where each paint opens the file as a new
            // Bitmap.
            set { this.imagePath = value; }
        }

        /// <summary>
        /// 超链接 属性
        /// </summary>
        public string Hyperlink
        {
            get { return hyperlink; }
            set { this.hyperlink = value; }
        }

        /// <summary>
        /// 控件项的显示形式
        /// </summary>
        public JGridViewItemDisplayStyle DisplayStyle
        {
            get { return displayStyle; }
            set { this.displayStyle = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public JGridViewItem()
        {
            InitializeComponent();
        }

        #region 内部的事件处理
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The base call fills the background with BackColor, which the constructor sets to
            // white, before the content is drawn on top.
            base.OnPaintBackground(e);
            
            //修改呈现区域
            Point startPoint = new Point(0, 0);
            // The image is loaded only when the style needs it. For Text it stays null, and the
            // null check at the end skips disposal.
            Image img = displayStyle == JGridViewItemDisplayStyle.Text ? null : new Bitmap(this.imagePath);
            switch (displayStyle)
            {
                case JGridViewItemDisplayStyle.Text:
                    // Centres the text in the item: a 100-pixel-wide item with text measuring 40
                    // pixels starts at X = (100 - 40) / 2 = 30, and Y is worked out the same way
                    // from the heights.
                    startPoint.X = (this.Width - TextRenderer.MeasureText(this.text, SystemFonts.DefaultFont).Width) / 2;
                    startPoint.Y = (this.Height - TextRenderer.MeasureText(this.text, SystemFonts.DefaultFont).Height) / 2;
                    e.Graphics.DrawString(this.text, Font, new SolidBrush(ForeColor), startPoint);
                    break;
                case JGridViewItemDisplayStyle.ImageAndText:
                    // The image sits at the top edge (Y = 0), centred across the width, and the
                    // text below it is centred on its own measured width.
                    startPoint.X = (this.Width - img.Width) / 2;
                    e.Graphics.DrawImage(img, startPoint);
                    startPoint.X = (this.Width - TextRenderer.MeasureText(this.text, Font).Width) / 2;
                    // The text starts 2 pixels below the image, so a 32-pixel-high image puts the
                    // text at Y = 34.
                    startPoint.Y += (img.Height + 2);
                    e.Graphics.DrawString(this.text, Font, new SolidBrush(ForeColor), startPoint);
                    break;
                // Any style other than Text and ImageAndText draws the image alone, top-aligned
                // and centred horizontally.
                default:
                    startPoint.X = (this.Width - img.Width) / 2;
                    e.Graphics.DrawImage(img, startPoint);
                    break;
            }
            if (img != null)
            {
                // Disposing the image after drawing releases the file that Bitmap holds open for
                // ImagePath, so the file is not locked between paints.
                img.Dispose();
            }
        }
        #endregion

        #region 动态生成控安
        private System.ComponentModel.IContainer components;
        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // JGridViewItem
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private JGridViewGroup group;

        public JGridViewGroup Group
        {
            get { return group; }
            set { group = value; }
        }
        #endregion
        #endregion
    }
}
