/*
 * Shows a borderless, topmost splash window on the calling thread unless the app was started by
 * command, then prepares a local copy of the downloaded-resources database and loads the resource
 * and model configuration. InitializeSystem creates and paints the splash, keeps it in a static
 * field, and on the first failing step logs the error and returns false. CloseStartupInterface
 * later closes that same instance under the same start-method check. The splash takes its
 * background and loading images from the skin resources when it is constructed.
 */
#region
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.DownloadZone.Core.LoadResource;
using GARSAVO.LM.Models;
using GARSAVO.LM.SysEnvironments.LMSys;
#endregion

namespace GARSAVO.LM.LMMainForm.StartupInterface {
    public class StartupInterface : Form {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Label lblInitializationInfo;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lblInitializationInfo = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInitializationInfo
            // 
            this.lblInitializationInfo.AutoSize = true;
            this.lblInitializationInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInitializationInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblInitializationInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblInitializationInfo.Location = new System.Drawing.Point(0, 238);
            this.lblInitializationInfo.Name = "lblInitializationInfo";
            this.lblInitializationInfo.Size = new System.Drawing.Size(0, 12);
            this.lblInitializationInfo.TabIndex = 0;
            this.lblInitializationInfo.Visible = false;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(72)))), ((int)(((byte)(1)))));
            this.lblVersion.Location = new System.Drawing.Point(26, 204);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(41, 27);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "3.0";
            // 
            // pictureBoxLoading
            // 
            this.pictureBoxLoading.Location = new System.Drawing.Point(26, 129);
            this.pictureBoxLoading.Name = "pictureBoxLoading";
            this.pictureBoxLoading.Size = new System.Drawing.Size(127, 34);
            this.pictureBoxLoading.TabIndex = 6;
            this.pictureBoxLoading.TabStop = false;
            // 
            // StartupInterface
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(223)))), ((int)(((byte)(20)))));
            this.ClientSize = new System.Drawing.Size(496, 250);
            this.Controls.Add(this.pictureBoxLoading);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblInitializationInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "StartupInterface";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FmStartupInterface";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(223)))), ((int)(((byte)(20)))));
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox pictureBoxLoading;
        private System.Windows.Forms.Label lblVersion;
        
        /// <summary>
        /// Set only by InitializeSystem and read by CloseStartupInterface. It stays null for
        /// command starts.
        /// </summary>
        private static StartupInterface startupInterface = null;
        public StartupInterface() {
            InitializeComponent();
            LoadSkins();
        }

        private void LoadSkins() {
            // Runs after InitializeComponent, so pictureBoxLoading already exists when it receives
            // its image.
            BackgroundImage = SkinResourcesManager.GetImage("SoftApp_Face");
            pictureBoxLoading.Image = SkinResourcesManager.GetImage("SoftApp_Face_Loading");
        }

        public static bool InitializeSystem() {
            if (LMSysEnvironment.StartingMethod != AppStartingMethod.COMMAND) {
                // The splash is shown on the calling (UI) thread, since Mono's Windows Forms serves
                // the windows of one thread only; CloseStartupInterface closes it.
                {
                    startupInterface = new StartupInterface();
                    try {
                        // If reading the version fails, the error is only logged: the label keeps
                        // its designer text "3.0" and startup goes on.
                        startupInterface.lblVersion.Text = LMSysEnvironment.ExternalVersion;
                    } catch (Exception ex) {
                        LMSysEnvironment.logger.Error(ex.Message);
                    }
                    startupInterface.pictureBoxLoading.Visible = false;
                    startupInterface.lblVersion.Visible = false;
                    startupInterface.Show();
                    startupInterface.TopMost = true;
                    // The controls are shown after Show, and the form and they are painted at once:
                    // no messages are pumped until the main form runs.
                    startupInterface.pictureBoxLoading.Visible = true;
                    startupInterface.lblVersion.Visible = true;
                    startupInterface.Refresh();
                    startupInterface.pictureBoxLoading.Refresh();
                    startupInterface.lblVersion.Refresh();
                }
            }
            try {
                // The path is joined without a separator, so LocalEnvironmentDirectory must end
                // with one. For example, "C:\Env\" gives
                // "C:\Env\Databases\DownloadedResources.EDBC".
                System.IO.FileInfo loadResourcePathFile = new System.IO.FileInfo(string.Format(@"{0}Databases\DownloadedResources.EDBC"
                    , LMSysEnvironment.LocalEnvironmentDirectory));
                if(!Directory.Exists(loadResourcePathFile.DirectoryName)) {
                    Directory.CreateDirectory(loadResourcePathFile.DirectoryName);
                }
                // The bundled database is copied only when no local copy exists, so an existing
                // local file is kept. Any failure in creating the folder or copying returns false
                // before resources load.
                if (!loadResourcePathFile.Exists) {
                    System.IO.File.Copy(string.Format(@"{0}\Databases\DownloadedResources.EDBC", LMSysEnvironment.StartupPath)
                        , loadResourcePathFile.FullName);
                }

            } catch (Exception ex) {
                LMSysEnvironment.logger.Error(ex.Message);
                return false;
            }
            try {
                // Runs only after the database step succeeds. A failure here or in reading
                // Config\Models.xml is logged and also returns false.
                LoadResourceManager.AddModel(true);
                ModelManager.FromXML(Path.Combine(LMSysEnvironment.StartupPath, @"Config\Models.xml"));
            } catch (Exception ex) {
                LMSysEnvironment.logger.Error(ex.Message);
                return false;
            }
            return true;
        }

        public static void CloseStartupInterface() {
            if (LMSysEnvironment.StartingMethod != AppStartingMethod.COMMAND) {
                // Command-line starts never create the splash.
                startupInterface.Close();
            }
            
        }

     
    }
}
