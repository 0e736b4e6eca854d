/*
 * A borderless settings dialog that loads the static values of SystemGeneralSetup and
 * SystemDownloadSetup into its check boxes, radio buttons and save-path combo box when it loads.
 * When OK is clicked it writes them back. The constructor builds the controls and then applies
 * skin images. InitializeSystemSetup fills the controls from settings, and SaveSystemSetupSettings
 * reads them back. Both use SetResourceSavePath to move the path list between the combo box and
 * the settings. Extra save paths are kept in one string, with each path followed by "@#@#".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Controls.ExtendedControls.ZCheckBox;
using GARSAVO.LM.Controls.ExtendedControls.ZComboBox;
using GARSAVO.LM.Controls.ExtendedControls.ZRadioButton;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Controls.ExtendedControls.ZButton;
using System.IO;

namespace GARSAVO.LM.ServiceAuxiliaryModules.SystemSetup
{
    /// <summary>
    /// 下载设置
    /// </summary>
    public partial class SystemSetup : Form
    {
        public SystemSetup()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because LoadSkins reads Width and Height and uses
            // controls that InitializeComponent creates.
            this.LoadSkins();
        }

        #region "素材初始化"
        /// <summary>
        /// 素材初始化
        /// </summary>
        public void LoadSkins()
        {
            // The window region is computed once here from the size set by InitializeComponent.
            this.Region = DrawRegion.GetRegion(this.Width, this.Height, 1);

            jcbClose.InitializeBackgroundImages(SkinResourcesManager.GetImage("systemsetup_close"));
            this.plHeader.BackgroundImage = SkinResourcesManager.GetImage("systemsetup_top_bg");
            this.pctTitle.Image = SkinResourcesManager.GetImage("systemsetup_logo");
            this.BackgroundImage = SkinResourcesManager.GetImage("systemsetup_bg");
            this.jcbtnOK.InitializeBackgroundImages(SkinResourcesManager.GetImage("systemsetup_sure"));
            this.jcbtnCancel.InitializeBackgroundImages(SkinResourcesManager.GetImage("systemsetup_cancel"));
            this.jcbtnReplacementPath.InitializeBackgroundImages(SkinResourcesManager.GetImage("systemsetup_folder"));
        }
        #endregion

        #region "常规设置"

        /// <summary>
        /// 保存常规设置
        /// </summary>
        private void SaveSystemSetupSettings()
        {
            SystemGeneralSetup.AutoStartup = this.jchkAutoStartup.Checked;
            // The flag is stored first and then passed to SetAutoStartup, so the saved value and
            // the applied one match.
            SystemGeneralSetup.SetAutoStartup(SystemGeneralSetup.AutoStartup);
            SystemGeneralSetup.MachineStartup = this.jchkMachineStartup.Checked;
            SystemGeneralSetup.AutoDownload = this.jchkAutoDownload.Checked;
            // Only ExitApp is stored; minimizing is taken to be its opposite, since both radio
            // buttons sit directly on the form and so form one group.
            SystemGeneralSetup.ExitApp = this.jrdoExitApp.Checked;
            SystemDownloadSetup.AutoCopy = this.jchkAutoCopy.Checked;
            // Runs last so the combo box contents are written after the other flags.
            SetResourceSavePath(true);
        }

        /// <summary>
        /// 初始化常规设置
        /// </summary>
        private void InitializeSystemSetup()
        {
            this.jchkAutoStartup.Checked = SystemGeneralSetup.AutoStartup;
            this.jchkMachineStartup.Checked = SystemGeneralSetup.MachineStartup;
            this.jchkAutoDownload.Checked = SystemGeneralSetup.AutoDownload;
            //退出程序设置（默认选中最小化）
            if (SystemGeneralSetup.ExitApp)
            {
                // Both buttons are set explicitly, so the pair always reflects the stored flag.
                this.jrdoMinimized.Checked = false;
                this.jrdoExitApp.Checked = true;
            }
            else
            {
                this.jrdoMinimized.Checked = true;
                this.jrdoExitApp.Checked = false;
            }
            //常规下载
            this.jchkAutoCopy.Checked = SystemDownloadSetup.AutoCopy;
            // Rebuilds the combo box from the stored paths before the custom-path box is cleared.
            SetResourceSavePath(false);
            // Keeps the combo box disabled and the folder button hidden until the user ticks the
            // box. This matches the designer state, so no CheckedChanged is needed here.
            this.jchkReplacementPath.Checked = false;
        }

        /// <summary>
        /// 判定并设置资料保存路径
        /// </summary>
        /// <param name="isSave"></param>
        private void SetResourceSavePath(bool isSave)
        {
            //将文件保存路径保存到配置文件
            if (isSave)
            {
                // The combo box is a DropDownList, so Text is the selected item and becomes the
                // current path.
                SystemDownloadSetup.CurrentLocalResourceSavePath = this.cmbCurrentResourceSavePath.Text;
                // Cleared and rebuilt on every save, so paths removed from the list or deleted on
                // disk drop out.
                SystemDownloadSetup.OtherResourceSavePath = "";
                for (int i = 0; i < this.cmbCurrentResourceSavePath.Items.Count; i++)
                {
                    string path = this.cmbCurrentResourceSavePath.Items[i].ToString();
                    // Skips the current path and empty entries. For example, with items "D:\A",
                    // "E:\B\" and "F:\C\", where "D:\A" is current and both others exist, the
                    // stored string becomes "E:\B\@#@#F:\C\@#@#".
                    if (path != SystemDownloadSetup.CurrentLocalResourceSavePath && path != "")
                    {
                        //不等于默认保存路径
                        //路径存在的情况下
                        if (Directory.Exists(this.cmbCurrentResourceSavePath.Items[i].ToString()))
                        {
                            SystemDownloadSetup.OtherResourceSavePath += this.cmbCurrentResourceSavePath.Items[i].ToString() + "@#@#";
                        }
                    }
                }
            }
            else
            {
                //默认本地路径
                this.cmbCurrentResourceSavePath.Items.Clear();
                // The current path is always the first item, even if its folder no longer exists.
                this.cmbCurrentResourceSavePath.Items.Add(SystemDownloadSetup.CurrentLocalResourceSavePath);
                // RemoveEmptyEntries drops the empty piece after the trailing "@#@#", so
                // "E:\B\@#@#" yields one path.
                string[] paths = SystemDownloadSetup.OtherResourceSavePath.Split(new string[] { "@#@#" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < paths.Length; i++)
                {
                    // Stored folders that have since been removed are left out of the list.
                    if (Directory.Exists(paths[i]))
                    {
                        this.cmbCurrentResourceSavePath.Items.Add(paths[i]);
                    }
                }
                // Selects the current path, which the first Add guarantees is present.
                this.cmbCurrentResourceSavePath.Text = SystemDownloadSetup.CurrentLocalResourceSavePath;
            }
        }


        #endregion


        #region "设置下载目录"
        /// <summary>
        /// 是否自定义保存位置
        /// </summary>
        private void jchkReplacementPath_CheckedChanged(object sender, EventArgs e)
        {
            // The combo box and the folder button are only usable while custom saving is ticked.
            if (this.jchkReplacementPath.Checked == true)
            {
                //显示控件
                this.cmbCurrentResourceSavePath.Enabled = true;
                this.jcbtnReplacementPath.Visible = true;
            }
            else
            {
                //隐藏控件
                this.cmbCurrentResourceSavePath.Enabled = false;
                this.jcbtnReplacementPath.Visible = false;
            }
        }
        #endregion

        #region "窗体级事件"
        private void SystemSetupForm_Load(object sender, EventArgs e)
        {
            FormUtil.ShowBLEND(this);
            // Settings are read when the form loads, not in the constructor, so each new instance
            // shows the last saved values.
            InitializeSystemSetup();
        }
        #endregion

        #region "窗体按钮事件"
        private void jcbtnOK_Click(object sender, EventArgs e)
        {
            // Only OK saves. Cancel and the close button just close, so any control changes are
            // dropped.
            SaveSystemSetupSettings();
            this.Close();
        }

        private void jcbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void jcbtnApply_Click(object sender, EventArgs e)
        {
            SaveSystemSetupSettings();
        }

        /// <summary>
        /// 设置本地文件储存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jcbtnReplacementPath_Click(object sender, EventArgs e)
        {//弹出文件目录浏览选择窗口  
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.Description = "请选择资料的保存路径：";
            folder.ShowNewFolderButton = true;
            if (folder.ShowDialog() == DialogResult.OK)
            {//路径不为空，显示出来  
                // The chosen folder gets a "GARRANIXDownLoad\" subfolder with a trailing backslash,
                // and that full path is what gets listed and saved.
                string path = Path.Combine(folder.SelectedPath, "GARRANIXDownLoad\\");
                if (string.IsNullOrEmpty(path))
                {
                    return;
                }
                // Creates the download subfolder, along with any missing parents, under the chosen
                // folder.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // Contains compares strings exactly, so the same folder written with a different
                // case or slash is added again.
                if (!this.cmbCurrentResourceSavePath.Items.Contains(path))
                {
                    this.cmbCurrentResourceSavePath.Items.Add(path);
                }
                // Selecting the new path makes it the current save path if OK is then clicked.
                this.cmbCurrentResourceSavePath.Text = path;
            }
        }

        private void SystemSetup_Paint(object sender, PaintEventArgs e)
        {
            // Redraws the one-pixel border on every paint, inside the form's one-pixel padding.
            DrawRegion.DrawAround(e.Graphics, Color.FromArgb(207, 213, 214), this.Width, this.Height);
        }

        private void jcbClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void plHeader_MouseDown(object sender, MouseEventArgs e)
        {
            // Passes the window handle to DragForm so the borderless form can be moved by its
            // header panel.
            DragForm.MouseDownMessage(this.Handle);
        }

        private void SystemSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        #endregion
    }
}
