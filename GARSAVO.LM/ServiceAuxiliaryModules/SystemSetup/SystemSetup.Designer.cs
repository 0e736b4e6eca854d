namespace GARSAVO.LM.ServiceAuxiliaryModules.SystemSetup
{
    partial class SystemSetup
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.jcbtnCancel = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton();
            this.jcbtnOK = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton();
            this.plHeader = new System.Windows.Forms.Panel();
            this.pctTitle = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.jcbClose = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton();
            this.jchkAutoCopy = new GARSAVO.LM.Controls.ExtendedControls.ZCheckBox.JCheckBox();
            this.jchkMachineStartup = new GARSAVO.LM.Controls.ExtendedControls.ZCheckBox.JCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.jchkReplacementPath = new GARSAVO.LM.Controls.ExtendedControls.ZCheckBox.JCheckBox();
            this.cmbCurrentResourceSavePath = new GARSAVO.LM.Controls.ExtendedControls.ZComboBox.JComboBox();
            this.jrdoExitApp = new GARSAVO.LM.Controls.ExtendedControls.ZRadioButton.JRadioButton();
            this.jrdoMinimized = new GARSAVO.LM.Controls.ExtendedControls.ZRadioButton.JRadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.jchkAutoDownload = new GARSAVO.LM.Controls.ExtendedControls.ZCheckBox.JCheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.jchkAutoStartup = new GARSAVO.LM.Controls.ExtendedControls.ZCheckBox.JCheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.jcbtnReplacementPath = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton();
            this.plHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // jcbtnCancel
            // 
            this.jcbtnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcbtnCancel.BackgroundImages = new System.Drawing.Image[3];
            this.jcbtnCancel.FlatAppearance.BorderSize = 0;
            this.jcbtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcbtnCancel.Location = new System.Drawing.Point(288, 293);
            this.jcbtnCancel.Name = "jcbtnCancel";
            this.jcbtnCancel.Selectable = false;
            this.jcbtnCancel.Size = new System.Drawing.Size(112, 38);
            this.jcbtnCancel.TabIndex = 12;
            this.jcbtnCancel.ToolTipText = "";
            this.jcbtnCancel.UseVisualStyleBackColor = true;
            this.jcbtnCancel.Click += new System.EventHandler(this.jcbtnCancel_Click);
            // 
            // jcbtnOK
            // 
            this.jcbtnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcbtnOK.BackgroundImages = new System.Drawing.Image[3];
            this.jcbtnOK.FlatAppearance.BorderSize = 0;
            this.jcbtnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcbtnOK.Location = new System.Drawing.Point(130, 293);
            this.jcbtnOK.Name = "jcbtnOK";
            this.jcbtnOK.Selectable = false;
            this.jcbtnOK.Size = new System.Drawing.Size(112, 38);
            this.jcbtnOK.TabIndex = 12;
            this.jcbtnOK.ToolTipText = "";
            this.jcbtnOK.UseVisualStyleBackColor = true;
            this.jcbtnOK.Click += new System.EventHandler(this.jcbtnOK_Click);
            // 
            // plHeader
            // 
            this.plHeader.Controls.Add(this.pctTitle);
            this.plHeader.Controls.Add(this.lblTitle);
            this.plHeader.Controls.Add(this.jcbClose);
            this.plHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.plHeader.Location = new System.Drawing.Point(1, 1);
            this.plHeader.Name = "plHeader";
            this.plHeader.Size = new System.Drawing.Size(498, 46);
            this.plHeader.TabIndex = 13;
            this.plHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plHeader_MouseDown);
            // 
            // pctTitle
            // 
            this.pctTitle.Location = new System.Drawing.Point(13, 14);
            this.pctTitle.Name = "pctTitle";
            this.pctTitle.Size = new System.Drawing.Size(25, 19);
            this.pctTitle.TabIndex = 2;
            this.pctTitle.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.lblTitle.Location = new System.Drawing.Point(46, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(74, 22);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "下载设置";
            // 
            // jcbClose
            // 
            this.jcbClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcbClose.BackgroundImages = new System.Drawing.Image[3];
            this.jcbClose.FlatAppearance.BorderSize = 0;
            this.jcbClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcbClose.Location = new System.Drawing.Point(427, 1);
            this.jcbClose.Name = "jcbClose";
            this.jcbClose.Selectable = false;
            this.jcbClose.Size = new System.Drawing.Size(68, 42);
            this.jcbClose.TabIndex = 0;
            this.jcbClose.ToolTipText = "";
            this.jcbClose.UseVisualStyleBackColor = true;
            this.jcbClose.Click += new System.EventHandler(this.jcbClose_Click);
            // 
            // jchkAutoCopy
            // 
            this.jchkAutoCopy.AutoSize = true;
            this.jchkAutoCopy.ForeColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.jchkAutoCopy.Location = new System.Drawing.Point(134, 144);
            this.jchkAutoCopy.Name = "jchkAutoCopy";
            this.jchkAutoCopy.Selectable = false;
            this.jchkAutoCopy.Size = new System.Drawing.Size(168, 16);
            this.jchkAutoCopy.TabIndex = 77;
            this.jchkAutoCopy.Text = "下载完成后自动拷贝到机器";
            this.jchkAutoCopy.UseVisualStyleBackColor = true;
            // 
            // jchkMachineStartup
            // 
            this.jchkMachineStartup.AutoSize = true;
            this.jchkMachineStartup.ForeColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.jchkMachineStartup.Location = new System.Drawing.Point(134, 101);
            this.jchkMachineStartup.Name = "jchkMachineStartup";
            this.jchkMachineStartup.Selectable = false;
            this.jchkMachineStartup.Size = new System.Drawing.Size(180, 16);
            this.jchkMachineStartup.TabIndex = 76;
            this.jchkMachineStartup.Text = "检测到机器后，自动启动软件";
            this.jchkMachineStartup.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.label1.Location = new System.Drawing.Point(11, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 22);
            this.label1.TabIndex = 65;
            this.label1.Text = "启       动：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // jchkReplacementPath
            // 
            this.jchkReplacementPath.AutoSize = true;
            this.jchkReplacementPath.ForeColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.jchkReplacementPath.Location = new System.Drawing.Point(134, 223);
            this.jchkReplacementPath.Name = "jchkReplacementPath";
            this.jchkReplacementPath.Selectable = false;
            this.jchkReplacementPath.Size = new System.Drawing.Size(180, 16);
            this.jchkReplacementPath.TabIndex = 72;
            this.jchkReplacementPath.Text = "将下载的资料保存在以下目录";
            this.jchkReplacementPath.UseVisualStyleBackColor = true;
            this.jchkReplacementPath.CheckedChanged += new System.EventHandler(this.jchkReplacementPath_CheckedChanged);
            // 
            // cmbCurrentResourceSavePath
            // 
            this.cmbCurrentResourceSavePath.BackColor = System.Drawing.Color.White;
            this.cmbCurrentResourceSavePath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrentResourceSavePath.Enabled = false;
            this.cmbCurrentResourceSavePath.FormattingEnabled = true;
            this.cmbCurrentResourceSavePath.Location = new System.Drawing.Point(134, 254);
            this.cmbCurrentResourceSavePath.Name = "cmbCurrentResourceSavePath";
            this.cmbCurrentResourceSavePath.Size = new System.Drawing.Size(234, 20);
            this.cmbCurrentResourceSavePath.TabIndex = 71;
            // 
            // jrdoExitApp
            // 
            this.jrdoExitApp.AutoSize = true;
            this.jrdoExitApp.ForeColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.jrdoExitApp.Location = new System.Drawing.Point(294, 183);
            this.jrdoExitApp.Name = "jrdoExitApp";
            this.jrdoExitApp.Selectable = false;
            this.jrdoExitApp.Size = new System.Drawing.Size(71, 16);
            this.jrdoExitApp.TabIndex = 70;
            this.jrdoExitApp.TabStop = true;
            this.jrdoExitApp.Text = "退出程序";
            this.jrdoExitApp.UseVisualStyleBackColor = true;
            // 
            // jrdoMinimized
            // 
            this.jrdoMinimized.AutoSize = true;
            this.jrdoMinimized.ForeColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.jrdoMinimized.Location = new System.Drawing.Point(134, 183);
            this.jrdoMinimized.Name = "jrdoMinimized";
            this.jrdoMinimized.Selectable = false;
            this.jrdoMinimized.Size = new System.Drawing.Size(131, 16);
            this.jrdoMinimized.TabIndex = 69;
            this.jrdoMinimized.TabStop = true;
            this.jrdoMinimized.Text = "最小化到系统托盘区";
            this.jrdoMinimized.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.label4.Location = new System.Drawing.Point(13, 217);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 22);
            this.label4.TabIndex = 67;
            this.label4.Text = "下载路径： ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // jchkAutoDownload
            // 
            this.jchkAutoDownload.AutoSize = true;
            this.jchkAutoDownload.ForeColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.jchkAutoDownload.Location = new System.Drawing.Point(260, 67);
            this.jchkAutoDownload.Name = "jchkAutoDownload";
            this.jchkAutoDownload.Selectable = false;
            this.jchkAutoDownload.Size = new System.Drawing.Size(168, 16);
            this.jchkAutoDownload.TabIndex = 75;
            this.jchkAutoDownload.Text = "启动后自动开始未完成任务";
            this.jchkAutoDownload.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.label3.Location = new System.Drawing.Point(11, 178);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 22);
            this.label3.TabIndex = 66;
            this.label3.Text = "关       闭：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // jchkAutoStartup
            // 
            this.jchkAutoStartup.AutoSize = true;
            this.jchkAutoStartup.ForeColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.jchkAutoStartup.Location = new System.Drawing.Point(134, 68);
            this.jchkAutoStartup.Name = "jchkAutoStartup";
            this.jchkAutoStartup.Selectable = false;
            this.jchkAutoStartup.Size = new System.Drawing.Size(96, 16);
            this.jchkAutoStartup.TabIndex = 74;
            this.jchkAutoStartup.Text = "开机自动运行";
            this.jchkAutoStartup.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.label2.Location = new System.Drawing.Point(11, 138);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 22);
            this.label2.TabIndex = 68;
            this.label2.Text = "下       载：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // jcbtnReplacementPath
            // 
            this.jcbtnReplacementPath.BackColor = System.Drawing.Color.Transparent;
            this.jcbtnReplacementPath.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcbtnReplacementPath.BackgroundImages = new System.Drawing.Image[3];
            this.jcbtnReplacementPath.FlatAppearance.BorderSize = 0;
            this.jcbtnReplacementPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcbtnReplacementPath.Location = new System.Drawing.Point(394, 251);
            this.jcbtnReplacementPath.Name = "jcbtnReplacementPath";
            this.jcbtnReplacementPath.Selectable = false;
            this.jcbtnReplacementPath.Size = new System.Drawing.Size(58, 26);
            this.jcbtnReplacementPath.TabIndex = 73;
            this.jcbtnReplacementPath.ToolTipText = "";
            this.jcbtnReplacementPath.UseVisualStyleBackColor = false;
            this.jcbtnReplacementPath.Visible = false;
            this.jcbtnReplacementPath.Click += new System.EventHandler(this.jcbtnReplacementPath_Click);
            // 
            // SystemSetup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 345);
            this.Controls.Add(this.jchkAutoCopy);
            this.Controls.Add(this.jchkMachineStartup);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.jchkReplacementPath);
            this.Controls.Add(this.cmbCurrentResourceSavePath);
            this.Controls.Add(this.jrdoExitApp);
            this.Controls.Add(this.jrdoMinimized);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.jchkAutoDownload);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.jchkAutoStartup);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.jcbtnReplacementPath);
            this.Controls.Add(this.plHeader);
            this.Controls.Add(this.jcbtnCancel);
            this.Controls.Add(this.jcbtnOK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SystemSetup";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.SystemSetupForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SystemSetup_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemSetup_FormClosing);
            this.plHeader.ResumeLayout(false);
            this.plHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton jcbtnOK;
        private GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton jcbtnCancel;
        private System.Windows.Forms.Panel plHeader;
        private GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton jcbClose;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox pctTitle;
        public GARSAVO.LM.Controls.ExtendedControls.ZCheckBox.JCheckBox jchkAutoCopy;
        public GARSAVO.LM.Controls.ExtendedControls.ZCheckBox.JCheckBox jchkMachineStartup;
        private System.Windows.Forms.Label label1;
        public GARSAVO.LM.Controls.ExtendedControls.ZCheckBox.JCheckBox jchkReplacementPath;
        public GARSAVO.LM.Controls.ExtendedControls.ZComboBox.JComboBox cmbCurrentResourceSavePath;
        public GARSAVO.LM.Controls.ExtendedControls.ZRadioButton.JRadioButton jrdoExitApp;
        public GARSAVO.LM.Controls.ExtendedControls.ZRadioButton.JRadioButton jrdoMinimized;
        private System.Windows.Forms.Label label4;
        public GARSAVO.LM.Controls.ExtendedControls.ZCheckBox.JCheckBox jchkAutoDownload;
        private System.Windows.Forms.Label label3;
        public GARSAVO.LM.Controls.ExtendedControls.ZCheckBox.JCheckBox jchkAutoStartup;
        private System.Windows.Forms.Label label2;
        private GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton jcbtnReplacementPath;
    }
}
