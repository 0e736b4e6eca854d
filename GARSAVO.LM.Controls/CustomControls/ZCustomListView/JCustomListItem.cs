/*
 * Draws one row of a custom list and reports clicks to the owning JCustomListControl, which must
 * be assigned before the row paints or takes mouse input. Painting follows the owner's
 * JCustomListItemDisplayStyle, showing either an icon with text or text alone.
 * InitializeBackgroundImages cuts one vertical image strip into three state backgrounds. Mouse
 * down selects the row on the owner and shows the third slice, and mouse up restores the first
 * slice unless the row is now the selected one. Rows compare by Order in descending order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZCustomListView
{
    [ToolboxItem(false)]
    public partial class JCustomListItem : Control, IComparable<JCustomListItem>
    {
        /// <summary>
        /// Backing store for the overridden Text. The base Control text is never set, so painting
        /// reads this field.
        /// </summary>
        private string text = String.Empty;
        private int id = -1;
        private int order = -1;
        private Color customBackColor = Color.FromArgb(255, 255, 255);
        private Color customForeColor = Color.FromArgb(85, 85, 85);
        private Color selectedBackColor = Color.FromArgb(255, 133, 52);
        private Color selectedForeColor = Color.FromArgb(255, 255, 255);

        private JCustomListControl jCustomListControl;
        private Image iconImage = null;
        /// <summary>
        /// InitializeBackgroundImages fills these three state backgrounds: slice 0 is the normal
        /// look and slice 2 is the selected look.
        /// </summary>
        private Image[] backgroundImages = new Image[3];

        public override string Text 
        { 
            get { return this.text; } 
            set { this.text = value; } 
        }

        public int ID 
        { 
            get { return this.id; } 
            set { this.id = value; } 
        }

        public int Order 
        { 
            get { return this.order; } 
            set { this.order = value; } 
        }

        public JCustomListControl JCustomListControl 
        { 
            get { return jCustomListControl; } 
            set { jCustomListControl = value; } 
        }

        public Color CustomBackColor 
        { 
            get { return this.customBackColor; } 
            set { this.customBackColor = value; } 
        }

        public Color CustomForeColor 
        { 
            get { return this.customForeColor; } 
            set { this.customForeColor = value; } 
        }

        public Color SelectedBackColor 
        { 
            get { return this.selectedBackColor; } 
            set { this.selectedBackColor = value; } 
        }

        public Color SelectedForeColor 
        { 
            get { return this.selectedForeColor; } 
            set { this.selectedForeColor = value; } 
        }

        public Image IconImage 
        { 
            get { return iconImage; } 
            set { iconImage = value; } 
        }

        public Image[] BackgroundImages 
        { 
            get { return this.backgroundImages; } 
            set { this.backgroundImages = value; } 
        }

        public JCustomListItem()
        {
            InitializeComponent();
        }

        public JCustomListItem(string text)
            : this()
        {
            this.Text = text;
        }

        public JCustomListItem(string text, Image iconImage)
            : this(text)
        {
            this.iconImage = iconImage;
        }

        /// <summary>
        /// Text is centred vertically from its measured height. With the designer height of 61 and
        /// a 45-pixel-high icon, the icon is drawn at (10, 8).
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            int baseX = 10;
            Pen pen = new Pen(Color.FromArgb(205, 210, 215));
            pen.DashStyle = DashStyle.Dot;
            JCustomListItemDisplayStyle jCustomListItemDisplayStyle = this.jCustomListControl.JCustomListItemDisplayStyle;
            switch (jCustomListItemDisplayStyle)
            {
                case JCustomListItemDisplayStyle.ImageAndText:
                    if (iconImage != null)
                    {
                        e.Graphics.DrawImage(iconImage, new Rectangle(
                            new Point(baseX, (Height - 45) / 2),
                            new Size(43, 45)));
                    }
                    // Text starts at x = 65, which clears the 43-pixel-wide icon ending at x = 53.
                    // This branch paints with ForeColor, while the text-only branch uses
                    // CustomForeColor.
                    e.Graphics.DrawString 
                        (
                            this.text, 
                            Font, 
                            new SolidBrush(ForeColor), 
                            new Point(
                                baseX + 35 + 20,
                                (Height - TextRenderer.MeasureText(this.text, Font).Height) / 2
                            )
                        );
                    break;
                default:
                    e.Graphics.DrawString
                        (
                            this.text,
                            Font,
                            new SolidBrush(customForeColor),
                            new Point
                            (
                                baseX,
                                (Height - TextRenderer.MeasureText(this.text, Font).Height) / 2
                            )
                        );
                    break;
            }
        }

        private void JCustomListItem_MouseDown(object sender, MouseEventArgs e)
        {
            // Returns in the designer, so clicking a row there leaves the owner's selection alone.
            if (DesignMode)
                return;
            // Clicking the row that is already selected does nothing, so the owner is not assigned
            // the same item again.
            if (jCustomListControl.SelectedListItem == this)
                return;
            this.jCustomListControl.SelectedListItem = this;
            if (this.backgroundImages[2] != null)
                BackgroundImage = this.backgroundImages[2];
        }

        private void JCustomListItem_MouseEnter(object sender, EventArgs e)
        {
            // Entering any row moves keyboard focus to the owning list control.
            if (!this.jCustomListControl.Focused)
            {
                this.jCustomListControl.Focus();
            }
        }

        private void JCustomListItem_MouseLeave(object sender, EventArgs e)
        {
        }

        private void JCustomListItem_MouseUp(object sender, MouseEventArgs e)
        {
            if (DesignMode)
                return;
            // After MouseDown has selected this row, this check keeps the selected slice showing;
            // for any other row the normal slice is restored.
            if (this.backgroundImages[0] != null &&
                this.jCustomListControl.SelectedListItem != this)
            {
                BackgroundImage = this.backgroundImages[0];
            }
        }

        /// <summary>
        /// The argument is a separate strip image, not the IconImage field. Its height is split by
        /// three with integer division: a 40 x 183 strip gives three 40 x 61 slices taken from y =
        /// 0, 61 and 122. Any leftover rows at the bottom are dropped.
        /// </summary>
        public void InitializeBackgroundImages(Image iconImage)
        {
            // A null strip leaves the existing backgrounds unchanged, and in design mode nothing
            // is built.
            if (iconImage == null)
                return;
            if (DesignMode)
                return;
            for (int i = 0; i < this.backgroundImages.Length; i++)
            {
                this.backgroundImages[i] = new Bitmap(iconImage.Width, iconImage.Height / this.backgroundImages.Length);
                Graphics g = Graphics.FromImage(this.backgroundImages[i]);
                g.DrawImage(iconImage, 0, 0, new Rectangle(
                    new Point(0, i * this.backgroundImages[i].Height),
                    this.backgroundImages[i].Size), GraphicsUnit.Pixel);
            }
            if (this.backgroundImages[0] != null)
                BackgroundImage = this.backgroundImages[0];
        }

        public int CompareTo(JCustomListItem other)
        {
            // Compares other against this, so sorting puts higher Order values first: Order 5
            // sorts before Order 2.
            return other.Order.CompareTo(this.Order);
        }
    }
}
