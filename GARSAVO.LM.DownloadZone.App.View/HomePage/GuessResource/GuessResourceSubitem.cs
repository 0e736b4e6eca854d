/*
 * Shows one resource row: a checkbox carrying the resource name and a "简介" label that pops up a
 * shared rich message view with the intro text. Clicking the label installs a global mouse hook
 * and positions the view near the label. The hook's move handler hides the view and removes the
 * hook once the pointer is outside both the label and the view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Controls.ExtendedControls.ZLabel;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Hooks;
using GARSAVO.LM.Controls.ExtendedControls.ZCheckBox;

namespace GARSAVO.LM.DownloadZone.App.View.HomePage.GuessResource
{
    [ToolboxItem(false)]
    public partial class GuessResourceSubitem : Control
    {
        #region 外部属性
        private int sourceId = default(int);
        /// <summary>
        /// Read-only and taken straight from the checkbox, which the designer starts checked.
        /// </summary>
        public bool Checked
        {
            get 
            {
                return this.ckRecourseInfo.Checked; 
            }  
        }
        private string subItemText = string.Empty;
        public string SubItemText
        {
            get { return subItemText; }
            set 
            {
                // The checkbox shows the value after Formatter.CutString with 20, while the field
                // and tooltip keep the full value.
                this.ckRecourseInfo.Text = Formatter.CutString(20, value);
                this.subItemText = value;
                toolTip.SetToolTip(this.ckRecourseInfo, value);
            }

        }
        public int SourceId
        {
            get
            {
                return sourceId;

            }
            set
            {
                this.sourceId = value;
            }
        }
        private string intro = string.Empty;
        /// <summary>
        /// Write-only; the stored text is only read when the label is clicked.
        /// </summary>
        public string Intro
        {
            set
            {
                this.intro = value;
            }
        }
        #endregion

        #region other
        private ToolTip toolTip = new ToolTip();
        #endregion

        public GuessResourceSubitem()
        {
            InitializeComponent();
        }

        private void lblSynopsis_Click(object sender, EventArgs e)
        {
            MouseHook.InstallMouseHookProc();
            MouseHook.MouseMove += MouseHook_MouseMove;
            // Lets the hook handler act; it clears this before detaching itself, so it hides the
            // view at most once per click.
            this.active = true;
            JRichMessageViewManager.Content = intro;
            // Offsets the view left by its width minus the label width, and up by twice its height
            // minus the label height, in label coordinates.
            Point location = this.lblSynopsis.PointToScreen(new Point(-JRichMessageViewManager.JRichMessageView.Width + this.lblSynopsis.Width, -2 * JRichMessageViewManager.JRichMessageView.Height + this.lblSynopsis.Height));
            Point labelOnScreen = this.lblSynopsis.PointToScreen(new Point(0, 0));
            Point formLocation = FindForm().Location;

            // Uses the gap between the label's top and the form's bottom: over 190 pixels gets a
            // +200 offset and Visibled(1), otherwise +100 and Visibled(3), both made relative to
            // the form.
            if (formLocation.Y + FindForm().Height - labelOnScreen.Y > 190)
            {
                JRichMessageViewManager.JRichMessageView.Location = new Point(location.X - FindForm().Location.X - 30, location.Y - FindForm().Location.Y + 200);
                JRichMessageViewManager.JRichMessageView.Visibled(1);
            }
            else
            {
                JRichMessageViewManager.JRichMessageView.Location = new Point(location.X - FindForm().Location.X - 30, location.Y - FindForm().Location.Y + 100);
                JRichMessageViewManager.JRichMessageView.Visibled(3);
            }
            JRichMessageViewManager.JRichMessageView.BringToFront();
        }

        private bool active;
        private void MouseHook_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.active == true)
            {
                Rectangle rect1 = this.lblSynopsis.RectangleToScreen(this.lblSynopsis.ClientRectangle);
                Rectangle rect2 = JRichMessageViewManager.JRichMessageView.RectangleToScreen(JRichMessageViewManager.JRichMessageView.ClientRectangle);
                // Requiring the pointer to be outside both rectangles lets the user move from the
                // label into the view without closing it.
                if (!rect1.Contains(MouseHook.MouseLocation) && !rect2.Contains(MouseHook.MouseLocation))
                {
                    this.active = false;
                    if (JRichMessageViewManager.JRichMessageView != null)
                    {
                        JRichMessageViewManager.JRichMessageView.Visible = false;
                    }

                    MouseHook.MouseMove -= MouseHook_MouseMove;
                    MouseHook.UninstallMouseHookProc();
                }
            }
        }
    }
}
