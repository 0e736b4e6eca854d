/*
 * Always-on-top borderless window that shows or hides an owner form, offers a context menu and
 * displays a download speed. A speed pushed through DownloadSpeed swaps the background and
 * repaints, and Paint draws the formatted rate beside the logo button. Right-clicking the form, or
 * releasing the mouse inside the logo button, relabels the hide/show item from the owner's current
 * state before the menu opens. That item's text then decides what its click does.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.ServiceAuxiliaryModules.FloatingForm
{
    public partial class FloatingForm : Form
    {
        private static FloatingForm floatingWindow;
        /// <summary>
        /// Static slot for a single instance. Nothing in this class assigns it, so callers set and
        /// read it.
        /// </summary>
        public static FloatingForm FloatingWindow
        {
            get { return FloatingForm.floatingWindow; }
            set { FloatingForm.floatingWindow = value; }
        }

        private Form ownerForm = null;
        public FloatingForm()
        {
            InitializeComponent();
            LoadSkins();
            // Runs after InitializeComponent so the region is built from the designer size, which
            // is 88 by 23 by default.
            this.Region = DrawRegion.GetRegion(this.Width, this.Height, 3);
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so skins and region are set before the
        /// owner is stored. Without an owner, the double-click handler does nothing.
        /// </summary>
        public FloatingForm(Form ownerForm)
            : this()
        {
            this.ownerForm = ownerForm;
        }

        #region -- 皮肤 --
        private void LoadSkins()
        {
            this.BackgroundImage = SkinResourcesManager.GetImage("float_default");
            btnLogo.InitializeBackgroundImages(SkinResourcesManager.GetImage("float_logo"));
            jcmnuFloating.BackgroundImage = SkinResourcesManager.GetImage("float_menu");
            // Indices follow the designer's AddRange order, where 1 is start-all and 2 is
            // pause-all. Reordering the menu moves these images.
            jcmnuFloating.Items[1].Image = SkinResourcesManager.GetImage("S_WORKING");
            jcmnuFloating.Items[2].Image = SkinResourcesManager.GetImage("D_PAUSE");
        }
        #endregion

        private long downloadSpeed = -1; // > 0 正在下载　< 0 停止或无下载任务
        public long DownloadSpeed
        {
            set
            {
                downloadSpeed = value;
                // Zero or more counts as downloading, so 0 shows the speed background and a
                // painted rate. Any negative value restores the default image, and Paint then
                // draws nothing.
                if (value >= 0) { this.BackgroundImage = SkinResourcesManager.GetImage("float_speed"); }
                else { this.BackgroundImage = SkinResourcesManager.GetImage("float_default"); }
                Invalidate();
            }
        }

        private void FloatingForm_Paint(object sender, PaintEventArgs e)
        {
            if (downloadSpeed >= 0)
            {
                using (SolidBrush drawBrush = new SolidBrush(Color.Black))
                {
                    Font drawFont = new Font("宋体", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    // The text box starts at x 27, just right of the 24-wide logo. At 88 by 23 the
                    // box is 64 by 13.
                    e.Graphics.DrawString(string.Format("{0}/S", Formatter.FormatDataSize(downloadSpeed)), drawFont, drawBrush,
                        new Rectangle(27, 5, this.Width - 24, this.Height - 10), new StringFormat());
                }
            }
        }
        private void FloatingForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Only first presses go to DragForm, so the second press of a double-click (Clicks 2)
            // is left to the DoubleClick handler.
            if (e.Clicks == 1)
            {
                DragForm.MouseDownMessage(this.Handle);
            }
        }
        private void FloatingForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (ownerForm.WindowState == FormWindowState.Minimized || !ownerForm.Visible)
                {
                    mnuitemHideMainForm.Text = "显示主界面";
                }
                else { mnuitemHideMainForm.Text = "隐藏主界面"; }
                this.jcmnuFloating.Show(PointToScreen(e.Location));
            }
        }
        private void FloatingForm_DoubleClick(object sender, EventArgs e)
        {
            if (ownerForm != null && ownerForm.Visible && (ownerForm.WindowState == FormWindowState.Maximized || ownerForm.WindowState == FormWindowState.Normal))
            {
                // Hidden and minimized are kept together, so Minimized (or, where no window
                // manager minimizes, not Visible) is the state the menu treats as hidden.
                ownerForm.WindowState = FormWindowState.Minimized;
                ownerForm.Visible = false;
            }
            else if (ownerForm != null && (ownerForm.WindowState == FormWindowState.Minimized || !ownerForm.Visible))
            {
                ownerForm.Visible = true;
                ownerForm.WindowState = FormWindowState.Maximized;
            }
        }
        private void mnuitemHideMainForm_Click(object sender, EventArgs e)
        {
            // The item's own text is the toggle state, so these literals must match those written
            // in the two mouse-up handlers.
            if (mnuitemHideMainForm.Text == "隐藏主界面")
            {
                ownerForm.WindowState = FormWindowState.Minimized;
                ownerForm.Visible = false;
                mnuitemHideMainForm.Text = "显示主界面";
            }
            else
            {
                ownerForm.Visible = true;
                ownerForm.WindowState = FormWindowState.Maximized;
                mnuitemHideMainForm.Text = "隐藏主界面";
            }
        }
        private void mnuitemExit_Click(object sender, EventArgs e)
        {
            ownerForm.Close();
        }

        private void FloatingForm_Load(object sender, EventArgs e)
        {
            // Places the form 200 pixels left of the primary work area's right edge and 100 pixels
            // down, for example x 1720 on a 1920-wide screen.
            this.Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - 200, 100);
        }

        private void btnLogo_MouseUp(object sender, MouseEventArgs e)
        {
            // A release outside the button is ignored, even when the press began on it.
            if (btnLogo.ClientRectangle.Contains(e.Location))
            {
                if (ownerForm.WindowState == FormWindowState.Minimized || !ownerForm.Visible)
                {
                    mnuitemHideMainForm.Text = "显示主界面";
                }
                else { mnuitemHideMainForm.Text = "隐藏主界面"; }
                this.jcmnuFloating.Show(PointToScreen(e.Location));
            }
        }

        #region 绘制圆角矩形
        /// <summary>
        /// 绘制一个四角均为R角的矩形
        /// </summary>
        /// <returns></returns>
        private Region GetRoundedRectPath()
        {
            // Builds an eight-sided outline with straight corner cuts. At 88 by 23, the top runs
            // from (4,0) to (84,0) and the bottom from (82,23) to (6,23), so the lower corners are
            // cut deeper than the upper ones.
            GraphicsPath roundedRect = new GraphicsPath();
            int width = this.Width - 1;
            int height = this.Height;
            int r = 3;

            roundedRect.StartFigure();

            roundedRect.AddLine(r + 1, 0, width - r, 0);
            roundedRect.AddLine(width - r, 0, width, r);
            roundedRect.AddLine(width, r, width, height - r * 2 + 1);
            roundedRect.AddLine(width, height - r * 2, width - r * 2 + 1, height);
            roundedRect.AddLine(width - r * 2 + 1, height, r * 2, height);
            roundedRect.AddLine(r * 2 - 1, height, 1, height - r * 2 + 2);
            roundedRect.AddLine(1, height - r * 2 + 2, 1, r);
            roundedRect.AddLine(1, r, r + 1, 0);

            roundedRect.CloseFigure();

            return new Region(roundedRect);
        }
        #endregion
    }
}
