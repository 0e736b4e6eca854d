/*
 * Draws one tab of a custom tab strip: an optional 16x16 icon and centered text over a background
 * that swaps between three frames cut from one stacked image (normal, hover, pressed or selected).
 * Setting Text sizes the tab to its text and clips it to a thin outline. Once the owning tab
 * control is assigned, setting Text also lines up this tab and the ones after it in a row. Mouse
 * handlers swap background frames, and a press makes this tab the owner's selected tab and
 * recolors every tab's text. MouseDown always uses the owner, so it must be assigned before the
 * tab can be clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZCustomTabControl
{
    [ToolboxItem(false)]
    public class JCustomTabItem : Control
    {
        #region Fields (9) 

        /// <summary>
        /// Frames by state: 0 normal, 1 hover, 2 pressed or selected. The mouse handlers read
        /// indexes 0 to 2, so a replacement array needs at least three entries.
        /// </summary>
        private Image[] backgroundImages = new Image[3];
        private Color borderColor = Color.FromArgb(180, 183, 212);
        /// <summary>
        /// Text color every tab receives when any tab is pressed, before the pressed tab gets
        /// selectedColor.
        /// </summary>
        private Color customColor = Color.FromArgb(226, 227, 238);
        /// <summary>
        /// Outline built by the Text setter; the tab's Region is made from it, so drawing and mouse
        /// hits outside it are clipped.
        /// </summary>
        private GraphicsPath borderPath;
        private Image image;
        /// <summary>
        /// Owning tab control; it is null until assigned, and while it is null the Text setter
        /// skips layout.
        /// </summary>
        private JCustomTabControl jCustomTabControl;
        /// <summary>
        /// Text color of the pressed tab.
        /// </summary>
        private Color selectedColor = Color.FromArgb(252, 252, 253);
        private string text = string.Empty;
        private IContainer components;

        #endregion Fields 

        #region Constructors (3) 

        public JCustomTabItem()
        {
            this.InitializeComponent();
            // Replaces the designer's system color with the same color customColor starts with.
            BackColor = Color.FromArgb(226, 227, 238);
        }

        public JCustomTabItem(string text)
            : this()
        {
            // Goes through the Text setter, so the tab is sized and shaped; the owner is still
            // null here, so no layout happens.
            this.Text = text;
        }

        public JCustomTabItem(string text, Image image)
            : this(text)
        {
            // Only read at paint time; the width formula in Text does not include the icon.
            this.image = image;
        }

        #endregion Constructors 

        #region Properties (8) 

        public Image[] BackgroundImages
        {
            set { backgroundImages = value; }
            get { return backgroundImages; }
        }

        public Color BorderColor
        {
            set { borderColor = value; }
            get { return borderColor; }
        }

        public Color CustomColor
        {
            set { customColor = value; }
            get { return customColor; }
        }

        public Image Image
        {
            set { image = value; }
            get { return image; }
        }

        public JCustomTabControl JCustomTabControl
        {
            set { jCustomTabControl = value; }
            get { return jCustomTabControl; }
        }

        public Color SelectedColor
        {
            set { selectedColor = value; }
            get { return selectedColor; }
        }

        public override string Text
        {
            set
            {
                text = value;
                // Text width plus 30 pixels of padding, so text measuring 40 pixels gives a
                // 70-pixel tab.
                Width = TextRenderer.MeasureText(text, Font).Width + 20 + 10;
                // Built after the width change so ClientRectangle already has the new width.
                borderPath = CreateBorderPath(ClientRectangle, 1);
                Region = new Region(borderPath);

                if (jCustomTabControl != null)
                {
                    // Tabs before this one keep their place; from this one on, each is resized and
                    // moved.
                    bool isContain = false;
                    for (int i = 0; i < jCustomTabControl.JTabItems.Count; i++)
                    {
                        if (jCustomTabControl.JTabItems[i] == this)
                            isContain = true;

                        if (isContain)
                        {
                            // Each tab from this one on takes the owner's full height.
                            jCustomTabControl.JTabItems[i].Height = jCustomTabControl.Height;
                            if (i == 0)
                                jCustomTabControl.JTabItems[i].Location = new Point(0, 1);
                            else if (i > 0)
                            {
                                try
                                {
                                    // Subtracting -2 adds 2, so the tab starts 2 pixels right of
                                    // the previous tab's right edge, at the same Y: a previous tab
                                    // at X 0 that is 70 wide puts this one at X 72. Any exception
                                    // here is caught and ignored, and the loop goes on.
                                    jCustomTabControl.JTabItems[i].Location = new Point(jCustomTabControl.JTabItems[i - 1].Location.X + jCustomTabControl.JTabItems[i - 1].Width - -2, jCustomTabControl.JTabItems[i - 1].Location.Y);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
                // Repaints so OnPaintBackground draws the new text.
                Invalidate();
            }
            get { return text; }
        }

        #endregion Properties 

        #region Methods (7) 

        // Protected Methods (3) 

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The base paints BackColor and any BackgroundImage first, so the icon and text land
            // on top.
            base.OnPaintBackground(e);

            if (image != null)
            {
                // The icon sits 10 pixels from the left; its top is placed by the image's own
                // height, but it is drawn scaled to 16x16.
                e.Graphics.DrawImage(image, new Rectangle(new Point(10, (Height - image.Height) / 2), new Size(16, 16)));
                // With an icon, the centered text moves 15 pixels right; both branches also add 5
                // pixels down. For a 70-pixel tab and 40-pixel text, X is 30 here and 15 without
                // an icon.
                e.Graphics.DrawString(text, Font, new SolidBrush(ForeColor), (new Point((Width - TextRenderer.MeasureText(text, Font).Width) / 2 + 15, (Height - TextRenderer.MeasureText(text, Font).Height) / 2 + 5)));
            }
            else
            {
                e.Graphics.DrawString(text, Font, new SolidBrush(ForeColor), (new Point((Width - TextRenderer.MeasureText(text, Font).Width) / 2, (Height - TextRenderer.MeasureText(text, Font).Height) / 2 + 5)));
            }
        }  

        /// <summary>
        /// 依次点击, 改变设置样式 
        /// </summary>
        private void JCustomTabItem_MouseDown(object sender, MouseEventArgs e)
        {
            // Selects first, so the color pass below can finish on the new selection.
            jCustomTabControl.SelectedTabItem = this;
            if (backgroundImages[2] != null)
                BackgroundImage = backgroundImages[2];
            // Every tab, this one included, gets its own customColor; then only the selected tab
            // is set to its selectedColor.
            for (int i = 0; i < jCustomTabControl.JTabItems.Count; i++)
            {
                jCustomTabControl.JTabItems[i].ForeColor = jCustomTabControl.JTabItems[i].customColor;
            }
            jCustomTabControl.SelectedTabItem.ForeColor = jCustomTabControl.SelectedTabItem.selectedColor;
        }

        /// <summary>
        /// Mouse移进, 改变背景色
        /// </summary>
        private void JCustomTabItem_MouseEnter(object sender, EventArgs e)
        {
            // The selected tab keeps its pressed frame while hovered.
            if (backgroundImages[1] != null && (jCustomTabControl.SelectedTabItem != this))
                BackgroundImage = backgroundImages[1];
        }

        /// <summary>
        /// 释放mouse, 改变背景色
        /// </summary>
        private void JCustomTabItem_MouseLeave(object sender, EventArgs e)
        {
            if (backgroundImages[0] != null && (jCustomTabControl.SelectedTabItem != this))
                BackgroundImage = backgroundImages[0];
        }

        /// <summary>
        /// mouseup, 改变背景色
        /// </summary>
        private void JCustomTabItem_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing over the tab just pressed changes nothing, because MouseDown already made
            // it the selected tab, so it keeps frame 2.
            if (backgroundImages[0] != null && (jCustomTabControl.SelectedTabItem != this))
                this.BackgroundImage = backgroundImages[0];
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        // Private Methods (4) 

        /// <summary>
        /// 矩形边界上附加线条
        /// </summary>
        private GraphicsPath CreateBorderPath(Rectangle rectangle, int cornerRadius)
        {
            // With cornerRadius 1 the arcs have a 2-pixel bounding box, so each top corner is
            // rounded by a single pixel.
            GraphicsPath graphicsPath = new GraphicsPath();
            // The outline: up the left side, across the top with 1/4 arcs of radius cornerRadius,
            // then down the right side. The figure is closed along the bottom, since Mono's
            // libgdiplus gives an empty Region for an open path.
            graphicsPath.AddLine(rectangle.X, rectangle.Bottom, rectangle.X, rectangle.Y);
            graphicsPath.AddArc(rectangle.X, rectangle.Y, cornerRadius * 2, cornerRadius * 2, 180, 90);   // 左上1/4圆

            graphicsPath.AddLine(rectangle.X + cornerRadius, rectangle.Y, rectangle.Right - cornerRadius * 2, rectangle.Y);

            graphicsPath.AddArc(rectangle.X + rectangle.Width - cornerRadius * 2, rectangle.Y, cornerRadius * 2, cornerRadius * 2, 270, 90);   // 右上1/4圆
            graphicsPath.AddLine(rectangle.Right, rectangle.Y + cornerRadius * 2, rectangle.Right, rectangle.Y + rectangle.Height);
            graphicsPath.CloseFigure();
            return graphicsPath;
        }

        /// <summary>
        /// 加载Item图片
        /// </summary>
        public void InitializeBackgroundImages(Image image)
        {
            // A null image leaves the frames and BackgroundImage as they are.
            if (image == null)
                return;
            for (int i = 0; i < backgroundImages.Length; i++)
            {
                // Cuts the image into equal horizontal bands, one per slot: a 70x90 image gives
                // three 70x30 frames. Rows left over by integer division, as with a 91-pixel
                // image, are dropped. The image needs at least one row per slot.
                backgroundImages[i] = new Bitmap(image.Width, image.Height / backgroundImages.Length);
                Graphics graphics = Graphics.FromImage(backgroundImages[i]);
                // Copies band i, which starts at Y = i times the frame height, to the frame's
                // top-left.
                graphics.DrawImage(image, 0, 0, new Rectangle(new Point(0, i * backgroundImages[i].Height), backgroundImages[i].Size), GraphicsUnit.Pixel);
            }

            if (backgroundImages[0] != null)
            {
                BackgroundImage = backgroundImages[0];
            }
            // If this tab is the owner's selected tab, it shows frame 2 instead of the normal
            // frame just set.
            if (jCustomTabControl != null && jCustomTabControl.SelectedTabItem == this && backgroundImages[2] != null)
            {
                BackgroundImage = backgroundImages[2];
            }

        }  

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            BackColor = System.Drawing.SystemColors.Control;
            Cursor = System.Windows.Forms.Cursors.Hand;
            Size = new System.Drawing.Size(40, 30);
            MouseLeave += new System.EventHandler(JCustomTabItem_MouseLeave);
            MouseDown += new System.Windows.Forms.MouseEventHandler(JCustomTabItem_MouseDown);
            MouseUp += new System.Windows.Forms.MouseEventHandler(JCustomTabItem_MouseUp);
            MouseEnter += new System.EventHandler(JCustomTabItem_MouseEnter);
            ResumeLayout(false);

        }
        #endregion

        #endregion Methods 
    }
}
