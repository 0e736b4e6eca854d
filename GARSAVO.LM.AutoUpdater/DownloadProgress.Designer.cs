using GARSAVO.LM.Controls.CustomControls.ZCustomProgressBar;

namespace GARSAVO.LM.AutoUpdater
{
    partial class DownloadProgress
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadProgress));
            this.pctDownload = new System.Windows.Forms.PictureBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblDownoadInfoCount = new DownloadProgress.ExLabel();
            this.lblDownoadInfoPercentage = new DownloadProgress.ExLabel();
            this.notifyUpdate = new System.Windows.Forms.NotifyIcon(this.components);
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblUpdataInfo = new System.Windows.Forms.Label();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            this.pbarDownload = new JCustomProgressBar();
            this.pctProgressBar = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctProgressBar)).BeginInit();
            this.SuspendLayout();
            // 
            // pctDownload
            // 
            this.pctDownload.BackColor = System.Drawing.Color.Transparent;
            this.pctDownload.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pctDownload.ErrorImage")));
            this.pctDownload.Location = new System.Drawing.Point(75, 52);
            this.pctDownload.Name = "pctDownload";
            this.pctDownload.Size = new System.Drawing.Size(16, 16);
            this.pctDownload.TabIndex = 14;
            this.pctDownload.TabStop = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblStatus.Location = new System.Drawing.Point(163, 14);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 12);
            this.lblStatus.TabIndex = 15;
            // 
            // lblDownoadInfoCount
            // 
            this.lblDownoadInfoCount.AutoSize = true;
            this.lblDownoadInfoCount.BackColor = System.Drawing.Color.Transparent;
            this.lblDownoadInfoCount.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblDownoadInfoCount.Location = new System.Drawing.Point(210, 36);
            this.lblDownoadInfoCount.Name = "lblDownoadInfoCount";
            this.lblDownoadInfoCount.Size = new System.Drawing.Size(0, 12);
            this.lblDownoadInfoCount.TabIndex = 16;
            // 
            // lblDownoadInfoPercentage
            // 
            this.lblDownoadInfoPercentage.AutoSize = true;
            this.lblDownoadInfoPercentage.BackColor = System.Drawing.Color.Transparent;
            this.lblDownoadInfoPercentage.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblDownoadInfoPercentage.Location = new System.Drawing.Point(261, 55);
            this.lblDownoadInfoPercentage.Name = "lblDownoadInfoPercentage";
            this.lblDownoadInfoPercentage.Size = new System.Drawing.Size(0, 12);
            this.lblDownoadInfoPercentage.TabIndex = 17;
            // 
            // notifyUpdate
            // 
            this.notifyUpdate.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyUpdate.Icon")));
            this.notifyUpdate.Text = "正在更新...";
            this.notifyUpdate.Visible = true;
            this.notifyUpdate.Click += new System.EventHandler(this.notifyUpdate_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblVersion.Location = new System.Drawing.Point(20, 74);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(0, 12);
            this.lblVersion.TabIndex = 28;
            // 
            // lblUpdataInfo
            // 
            this.lblUpdataInfo.AutoSize = true;
            this.lblUpdataInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdataInfo.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblUpdataInfo.Location = new System.Drawing.Point(76, 39);
            this.lblUpdataInfo.Name = "lblUpdataInfo";
            this.lblUpdataInfo.Size = new System.Drawing.Size(0, 12);
            this.lblUpdataInfo.TabIndex = 30;
            // 
            // progressTimer
            // 
            this.progressTimer.Enabled = true;
            this.progressTimer.Interval = 200;
            this.progressTimer.Tick += new System.EventHandler(this.progressTimer_Tick);
            // 
            // pbarDownload
            // 
            this.pbarDownload.BackColor = System.Drawing.Color.LightBlue;
            this.pbarDownload.BorderColor = System.Drawing.Color.FromArgb(102, 154, 204);
            this.pbarDownload.ChunkColors = new System.Drawing.Color[] {
                System.Drawing.Color.FromArgb(85, 190, 245),
                System.Drawing.Color.FromArgb(117, 214, 160)};
            this.pbarDownload.Location = new System.Drawing.Point(98, 55);
            this.pbarDownload.MaximumValue = 100u;
            this.pbarDownload.MinimumValue = 0u;
            this.pbarDownload.Name = "pbarDownload";
            this.pbarDownload.Size = new System.Drawing.Size(122, 10);
            this.pbarDownload.TabIndex = 31;
            this.pbarDownload.Text = "jCustomProgressBar1";
            this.pbarDownload.Value = 0u;
            // 
            // pctProgressBar
            // 
            this.pctProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.pctProgressBar.Image = GARSAVO.LM.AutoUpdater.Properties.Resources.progress_wait;
            this.pctProgressBar.InitialImage = null;
            this.pctProgressBar.Location = new System.Drawing.Point(96, 53);
            this.pctProgressBar.Name = "pctProgressBar";
            this.pctProgressBar.Size = new System.Drawing.Size(139, 11);
            this.pctProgressBar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pctProgressBar.TabIndex = 21;
            this.pctProgressBar.TabStop = false;
            // 
            // DownloadProgress
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.BackgroundImage = GARSAVO.LM.AutoUpdater.Properties.Resources.formLogo_32;
            this.ClientSize = new System.Drawing.Size(290, 95);
            this.ControlBox = false;
            this.Controls.Add(this.pbarDownload);
            this.Controls.Add(this.lblUpdataInfo);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pctProgressBar);
            this.Controls.Add(this.lblDownoadInfoPercentage);
            this.Controls.Add(this.lblDownoadInfoCount);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pctDownload);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = GARSAVO.LM.AutoUpdater.Properties.Resources.update;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadProgress";
            this.Opacity = 0.99;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "示例学习管家自动更新";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DownloadProgress_Load);
            this.MouseEnter += new System.EventHandler(this.DownloadProgress_MouseEnter);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DownloadProgress_MouseDown);
            this.MouseLeave += new System.EventHandler(this.DownloadProgress_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DownloadProgress_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.pctDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctProgressBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.NotifyIcon notifyUpdate;
        private System.Windows.Forms.PictureBox pctDownload;
        private System.Windows.Forms.Label lblStatus;
        private DownloadProgress.ExLabel lblDownoadInfoCount;
        private DownloadProgress.ExLabel lblDownoadInfoPercentage;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblUpdataInfo;
        private System.Windows.Forms.Timer progressTimer;
        private JCustomProgressBar pbarDownload;
        private System.Windows.Forms.PictureBox pctProgressBar;
    }
}
