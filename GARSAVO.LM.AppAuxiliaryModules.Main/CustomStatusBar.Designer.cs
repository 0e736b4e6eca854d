using System.Drawing;
using System.Windows.Forms;

namespace GARSAVO.LM.AppAuxiliaryModules.MainFormAuxiliaryModules
{
    partial class CustomStatusBar
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTotalDownloadSpeed = new System.Windows.Forms.Label();
            this.pctInternet = new System.Windows.Forms.PictureBox();
            this.pctUsb = new System.Windows.Forms.PictureBox();
            this.pctCopying = new System.Windows.Forms.PictureBox();
            this.pctDownloading = new System.Windows.Forms.PictureBox();
            this.lblPromptMessage = new System.Windows.Forms.Label();
            this.lblTotalUsers = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.jchkAutoShutdownComputer = new GARSAVO.LM.Controls.ExtendedControls.ZCheckBox.JCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctInternet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctUsb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctCopying)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctDownloading)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTotalDownloadSpeed
            // 
            this.lblTotalDownloadSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalDownloadSpeed.AutoSize = true;
            this.lblTotalDownloadSpeed.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalDownloadSpeed.ForeColor = System.Drawing.Color.White;
            this.lblTotalDownloadSpeed.Location = new System.Drawing.Point(822, 10);
            this.lblTotalDownloadSpeed.Name = "lblTotalDownloadSpeed";
            this.lblTotalDownloadSpeed.Size = new System.Drawing.Size(0, 12);
            this.lblTotalDownloadSpeed.TabIndex = 1;
            // 
            // pctInternet
            // 
            this.pctInternet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pctInternet.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pctInternet.Location = new System.Drawing.Point(693, 3);
            this.pctInternet.Margin = new System.Windows.Forms.Padding(0);
            this.pctInternet.Name = "pctInternet";
            this.pctInternet.Size = new System.Drawing.Size(24, 26);
            this.pctInternet.TabIndex = 2;
            this.pctInternet.TabStop = false;
            this.pctInternet.MouseHover += new System.EventHandler(this.pctInternet_MouseHover);
            // 
            // pctUsb
            // 
            this.pctUsb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pctUsb.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pctUsb.Location = new System.Drawing.Point(721, 6);
            this.pctUsb.Margin = new System.Windows.Forms.Padding(0);
            this.pctUsb.Name = "pctUsb";
            this.pctUsb.Size = new System.Drawing.Size(30, 16);
            this.pctUsb.TabIndex = 2;
            this.pctUsb.TabStop = false;
            // 
            // pctCopying
            // 
            this.pctCopying.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pctCopying.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pctCopying.Location = new System.Drawing.Point(752, 3);
            this.pctCopying.Margin = new System.Windows.Forms.Padding(0);
            this.pctCopying.Name = "pctCopying";
            this.pctCopying.Size = new System.Drawing.Size(31, 26);
            this.pctCopying.TabIndex = 2;
            this.pctCopying.TabStop = false;
            // 
            // pctDownloading
            // 
            this.pctDownloading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pctDownloading.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pctDownloading.Location = new System.Drawing.Point(783, 3);
            this.pctDownloading.Margin = new System.Windows.Forms.Padding(0);
            this.pctDownloading.Name = "pctDownloading";
            this.pctDownloading.Size = new System.Drawing.Size(32, 26);
            this.pctDownloading.TabIndex = 2;
            this.pctDownloading.TabStop = false;
            // 
            // lblPromptMessage
            // 
            this.lblPromptMessage.AutoSize = true;
            this.lblPromptMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblPromptMessage.Location = new System.Drawing.Point(3, 4);
            this.lblPromptMessage.Name = "lblPromptMessage";
            this.lblPromptMessage.Size = new System.Drawing.Size(53, 12);
            this.lblPromptMessage.TabIndex = 3;
            this.lblPromptMessage.Text = "提示信息";
            // 
            // lblTotalUsers
            // 
            this.lblTotalUsers.AutoSize = true;
            this.lblTotalUsers.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalUsers.ForeColor = System.Drawing.Color.White;
            this.lblTotalUsers.Location = new System.Drawing.Point(153, 10);
            this.lblTotalUsers.Name = "lblTotalUsers";
            this.lblTotalUsers.Size = new System.Drawing.Size(0, 12);
            this.lblTotalUsers.TabIndex = 3;
            this.lblTotalUsers.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.panel1.Controls.Add(this.lblPromptMessage);
            this.panel1.Location = new System.Drawing.Point(294, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(388, 20);
            this.panel1.TabIndex = 5;
            this.panel1.Visible = false;
            // 
            // jchkAutoShutdownComputer
            // 
            this.jchkAutoShutdownComputer.AutoSize = true;
            this.jchkAutoShutdownComputer.BackColor = System.Drawing.Color.Transparent;
            this.jchkAutoShutdownComputer.Enabled = false;
            this.jchkAutoShutdownComputer.ForeColor = System.Drawing.Color.White;
            this.jchkAutoShutdownComputer.Location = new System.Drawing.Point(13, 7);
            this.jchkAutoShutdownComputer.Name = "jchkAutoShutdownComputer";
            this.jchkAutoShutdownComputer.Selectable = false;
            this.jchkAutoShutdownComputer.Size = new System.Drawing.Size(132, 16);
            this.jchkAutoShutdownComputer.TabIndex = 4;
            this.jchkAutoShutdownComputer.Text = "下载完成后自动关机";
            this.jchkAutoShutdownComputer.UseVisualStyleBackColor = false;
            // 
            // CustomStatusBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.jchkAutoShutdownComputer);
            this.Controls.Add(this.lblTotalUsers);
            this.Controls.Add(this.pctDownloading);
            this.Controls.Add(this.pctCopying);
            this.Controls.Add(this.pctUsb);
            this.Controls.Add(this.pctInternet);
            this.Controls.Add(this.lblTotalDownloadSpeed);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CustomStatusBar";
            this.Size = new System.Drawing.Size(903, 30);
            this.SizeChanged += new System.EventHandler(this.CustomStatusBar_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pctInternet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctUsb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctCopying)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctDownloading)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public Label lblTotalDownloadSpeed;
        public PictureBox pctInternet;
        public PictureBox pctUsb;
        public PictureBox pctCopying;
        public PictureBox pctDownloading;
        public Label lblPromptMessage;
        public GARSAVO.LM.Controls.ExtendedControls.ZCheckBox.JCheckBox jchkAutoShutdownComputer;
        public Label lblTotalUsers;
        private Panel panel1;
    }
}
