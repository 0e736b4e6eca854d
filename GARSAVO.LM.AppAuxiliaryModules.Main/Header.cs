/*
 * Provides the main window's custom title bar and navigation strip, and drives the host form that
 * owns it. The constructor groups the four navigation radio buttons with the home page
 * preselected, loads skin images and fills in the logo text. InitializeMainForm must run after the
 * header is placed on a form; until then mainForm is null and the window buttons and title-bar
 * dragging do nothing. The designer wires all four navigation buttons to one click handler, which
 * raises UserViewChanged so the host can switch views and shows plconnect only for the
 * learning-resource button.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.ServiceAuxiliaryModules.SystemSetup;

namespace GARSAVO.LM.AppAuxiliaryModules.MainFormAuxiliaryModules
{
    public partial class Header : UserControl
    {
        /// <summary>
        /// Host form, found with FindForm; set by InitializeMainForm and again each time the
        /// settings dialog opens.
        /// </summary>
        private Form mainForm;
        /// <summary>
        /// Open settings dialog, or null when none is open; jcbtnSystemSetup_Click uses it to stop
        /// a second dialog from opening.
        /// </summary>
        private SystemSetup systemSetup;

        #region API
        /// <summary>
        /// Win32 window-style bits OR-ed into the host form's style so it keeps a system menu and
        /// minimize and maximize buttons.
        /// </summary>
        private const int WS_SYSMENU = 0x00080000;
        private const int WS_MINIMIZEBOX = 0x00020000;
        private const int WS_MAXIMIZEBOX = 0x00010000;
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SetWindowLong(HandleRef hWnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetWindowLong(HandleRef hWnd, int nIndex);
        #endregion

        /// <summary>
        /// Raised on every navigation-button click, before the selection check, with the clicked
        /// button as sender.
        /// </summary>
        public event EventHandler UserViewChanged;
        protected virtual void OnUserViewChanged(object sender, EventArgs e)
        {
            // Skips the call when nothing has subscribed, so clicks work with no listener
            // attached.
            if (UserViewChanged != null)
            {
                UserViewChanged(sender, e);
            }
        }
             
        public Header()
        {
            // InitializeComponent must come first because the next two calls use the controls it
            // creates.
            InitializeComponent();
            SetJCustomRadioButtonRelation();
            LoadSkins();

            lblLogo.Text = string.Format("示例软件公司 学习管家 {0}", LMSysEnvironment.CurrentVersion);
        }

        /// <summary>
        /// Puts the four navigation buttons in one group and activates the home page, so the header
        /// starts with the home page selected.
        /// </summary>
        private void SetJCustomRadioButtonRelation()
        {
            Controls.ExtendedControls.ZButton.JCustomRadioButton.JRadioButtonGroup jrg = new Controls.ExtendedControls.ZButton.JCustomRadioButton.JRadioButtonGroup();
            jrg.Add(jcrdobtnHomePage);
            jrg.Add(jcrdobtnLearningResource);
            jrg.Add(jcrdobtnDownloadAssistant);
            jrg.Add(jcrdobtnDownloadManager);

            jcrdobtnHomePage.Selected = true;
            jcrdobtnHomePage.ActivateButton();
        }

        /// <summary>
        /// Must be called after the header is on a form: FindForm returns null otherwise, and the
        /// empty catch swallows the resulting exception, leaving mainForm null.
        /// </summary>
        public void InitializeMainForm()
        {
            try
            {
                mainForm = FindForm();
                mainForm.BringToFront();
                mainForm.StartPosition = FormStartPosition.CenterScreen;
                // Index -16 selects the window style; the current style is read and the three WS_
                // bits are added to it, not replacing the style.
                SetWindowLong(new HandleRef(this, mainForm.Handle), -16, GetWindowLong(new HandleRef(this, mainForm.Handle), -16) | WS_SYSMENU | WS_MINIMIZEBOX | WS_MAXIMIZEBOX);
                mainForm.WindowState = FormWindowState.Normal;
                // The three width tests cover separate ranges, so exactly one applies; e.g. a
                // working area 1024 wide takes this branch and fills the whole working area.
                if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width <= 1024 && System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width >= 800)
                {
                    mainForm.Size = new System.Drawing.Size(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height);
                    mainForm.MaximumSize = new System.Drawing.Size(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height);
                }
                // E.g. a 1366×728 working area gives a 1024×660 window that may grow up to
                // 1366×728.
                if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width > 1024)
                {
                    mainForm.Size = new System.Drawing.Size(1024, 660);

                    mainForm.MaximumSize = new System.Drawing.Size(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height);
                }
                // Below 800 the window is fixed at 800×500, since its size and maximum are the
                // same.
                if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width < 800)
                {

                    mainForm.Size = new System.Drawing.Size(800, 500);

                    mainForm.MaximumSize = new System.Drawing.Size(800, 500);
                }
            }
            catch (Exception)
            {
            }
        }

        #region MouseDown

        /// <summary>
        /// Does nothing until InitializeMainForm has set mainForm, so dragging and double-click
        /// resizing only work after that call.
        /// </summary>
        private void Header_MouseDown(object sender, MouseEventArgs e)
        {
            if (mainForm == null)
            {
                return;
            }

            // A single press starts a drag of the form unless it is maximized.
            if (e.Clicks == 1)
            {
                if (mainForm.WindowState != FormWindowState.Maximized)
                {
                    DragForm.MouseDownMessage(FindForm().Handle);
                }
            }

            // A double click toggles between normal and maximized, like a native title bar; a
            // minimized form is left alone.
            if (e.Clicks == 2)
            {
                if (mainForm.WindowState == FormWindowState.Normal)
                {
                    mainForm.WindowState = FormWindowState.Maximized;
                }
                else if (mainForm.WindowState == FormWindowState.Maximized)
                {
                    mainForm.WindowState = FormWindowState.Normal;
                }
            }

            lblFeedback.Focus();
        }

        private void lblLogo_MouseDown(object sender, MouseEventArgs e)
        {
            CommonUtilities.ThreadStartUrl("http://www.vendor.example");
        }

        /// <summary>
        /// Any exception from building the Uri or starting it is ignored, so a failed launch leaves
        /// the header unchanged.
        /// </summary>
        private void lblFeedback_Click(object sender, EventArgs e)
        {
            try
            {
                Uri urlToAccess = null;
                urlToAccess = new Uri("http://app.vendor.example/feedback/topic");
                if (urlToAccess != null)
                {
                    CommonUtilities.ThreadStartUrl(urlToAccess.ToString());
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region jc Button

        /// <summary>
        /// Returns early while a dialog is open; because ShowDialog is modal, this method returns
        /// only after the dialog closes.
        /// </summary>
        private void jcbtnSystemSetup_Click(object sender, EventArgs e)
        {
            if (systemSetup != null)
            {
                return;
            }

            mainForm = FindForm();
            systemSetup = new SystemSetup();
            systemSetup.FormClosed += new FormClosedEventHandler(systemSetup_FormClosed);
            systemSetup.ShowDialog(mainForm);
        }

        /// <summary>
        /// Clearing the field lets the settings button open a new dialog next time.
        /// </summary>
        private void systemSetup_FormClosed(object sender, FormClosedEventArgs e)
        {
            systemSetup = null;
        }

        /// <summary>
        /// Ignored until mainForm is set.
        /// </summary>
        private void jcbtnMinimized_Click(object sender, EventArgs e)
        {
            if (mainForm != null)
            {
                mainForm.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// 最大化按钮
        /// </summary>
        private void jcbtnMaximizedOrNormal_Click(object sender, EventArgs e)
        {

            // Same toggle as the title-bar double click; Header_SizeChanged then updates this
            // button's tooltip and image.
            if (mainForm != null)
            {
                if (mainForm.WindowState == FormWindowState.Normal)
                {
                    mainForm.WindowState = FormWindowState.Maximized;
                }
                else if (mainForm.WindowState == FormWindowState.Maximized)
                {
                    mainForm.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Behaviour depends on SystemGeneralSetup.ExitApp: when false the window is minimized and
        /// hidden; when true the form is closed and the process ends.
        /// </summary>
        private void jcstbtnCloss_Click(object sender, EventArgs e)
        {
            if (SystemGeneralSetup.ExitApp == false)
            {
                if (mainForm != null)
                {
                    mainForm.WindowState = FormWindowState.Minimized;
                    mainForm.Visible = false;
                }
            }
            else
            {
                if (mainForm != null)
                {
                    mainForm.Close();
                    // Environment.Exit ends the whole process with code 0 right after Close, even
                    // if other threads are still running.
                    System.Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Shared Click handler for all four navigation buttons, so the name check below tells them
        /// apart.
        /// </summary>
        private void jcrdobtnHomePage_Click(object sender, EventArgs e)
        {
            OnUserViewChanged(sender, e);       //触发用户界面整体切换
            Controls.ExtendedControls.ZButton.JCustomRadioButton jrb = sender as Controls.ExtendedControls.ZButton.JCustomRadioButton;
            // The event has already fired above, so a click on a selected button still notifies
            // listeners but leaves plconnect as it is.
            if (jrb == null || jrb.Selected == true)
            {
                return;
            }
            if (jrb.Name == "jcrdobtnLearningResource")
            {
                plconnect.Visible = true;
            }
            else
            {
                plconnect.Visible = false;
            }
        }

        /// <summary>
        /// Lets code outside the header show plconnect without a navigation click.
        /// </summary>
        public void Showplconnect()
        {
            plconnect.Visible = true;
        }

        #endregion

        /// <summary>
        /// Runs on every resize, including those caused by maximize and restore, so the maximize
        /// button always reflects the window state.
        /// </summary>
        private void Header_SizeChanged(object sender, EventArgs e)
        {
            Update();
            this.BackgroundImage = SkinResourcesManager.GetImage("Header_bg");
            if (mainForm != null)
            {
                // In Normal state the button offers to maximize and gets the Header_NormalForm
                // image; Maximized gets the restore tooltip and Header_MaxNumForm; Minimized
                // changes nothing.
                if (mainForm.WindowState == FormWindowState.Normal)
                {
                    jcbtnMaximizedOrNormal.ToolTipText = "最大化";
                    jcbtnMaximizedOrNormal.InitializeBackgroundImages(SkinResourcesManager.GetImage("Header_NormalForm"));
                }
                else if (mainForm.WindowState == FormWindowState.Maximized)
                {
                    jcbtnMaximizedOrNormal.ToolTipText = "还原";
                    jcbtnMaximizedOrNormal.InitializeBackgroundImages(SkinResourcesManager.GetImage("Header_MaxNumForm"));
                }
            }
        }

        /// <summary>
        /// Called once from the constructor; it sets the maximize button to its restore image,
        /// which Header_SizeChanged replaces once mainForm is known.
        /// </summary>
        private void LoadSkins()
        {
            // Each navigation image combines the shared background with the button's own icon,
            // passed twice, and uses the home page button's width for all four; the designer makes
            // all four buttons 100 pixels wide.
            jcrdobtnHomePage.InitializeBackgroundImages(ImageManager.GetImageFromMapForHeaderSwitchBtn(SkinResourcesManager.GetImage("Header_SwitchBtn_bg"), 
                                                        SkinResourcesManager.GetImage("Header_SwitchBtn_HomePage"), 
                                                        SkinResourcesManager.GetImage("Header_SwitchBtn_HomePage"), 
                                                        20, 20, jcrdobtnHomePage.Width));
            jcrdobtnLearningResource.InitializeBackgroundImages(ImageManager.GetImageFromMapForHeaderSwitchBtn(SkinResourcesManager.GetImage("Header_SwitchBtn_bg"), 
                                                        SkinResourcesManager.GetImage("Header_SwitchBtn_LearningResource"), 
                                                        SkinResourcesManager.GetImage("Header_SwitchBtn_LearningResource"), 
                                                        20, 20, jcrdobtnHomePage.Width));
            jcrdobtnDownloadAssistant.InitializeBackgroundImages(ImageManager.GetImageFromMapForHeaderSwitchBtn(SkinResourcesManager.GetImage("Header_SwitchBtn_bg"), 
                                                        SkinResourcesManager.GetImage("Header_SwitchBtn_DownloadAssistant"), 
                                                        SkinResourcesManager.GetImage("Header_SwitchBtn_DownloadAssistant"), 
                                                        20, 20, jcrdobtnHomePage.Width));
            jcrdobtnDownloadManager.InitializeBackgroundImages(ImageManager.GetImageFromMapForHeaderSwitchBtn(SkinResourcesManager.GetImage("Header_SwitchBtn_bg"), 
                                                        SkinResourcesManager.GetImage("Header_SwitchBtn_DownloadManager"), 
                                                        SkinResourcesManager.GetImage("Header_SwitchBtn_DownloadManager"), 
                                                        20, 20, jcrdobtnHomePage.Width));
            lblLogo.Image = SkinResourcesManager.GetImage("form_logo");
            jcstbtnClose.InitializeBackgroundImages(SkinResourcesManager.GetImage("Header_CloseForm"));
            jcbtnMaximizedOrNormal.InitializeBackgroundImages(SkinResourcesManager.GetImage("Header_MaxNumForm"));
            jcbtnMinimized.InitializeBackgroundImages(SkinResourcesManager.GetImage("Header_MinForm"));
            jcbtnSystemSetup.InitializeBackgroundImages(SkinResourcesManager.GetImage("Header_SetUp"));
            plSearchFace.BackgroundImage = SkinResourcesManager.GetImage("Search_Face");
            plconnect.BackgroundImage = SkinResourcesManager.GetImage("LeftListModule_connect");
            plLogo.BackgroundImage = SkinResourcesManager.GetImage("Header_Logo");
        }
    }
}
