namespace GARSAVO.LM.ServiceAuxiliaryModules.FloatingForm
{
    partial class FloatingForm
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
            this.btnLogo = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton();
            this.jcmnuFloating = new GARSAVO.LM.Controls.ExtendedControls.ZContextMenu.JContextMenuStrip();
            this.mnuitemHideMainForm = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuitemStartupAllDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuitemPauseAllDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuitemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.jcmnuFloating.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLogo
            // 
            this.btnLogo.BackColor = System.Drawing.Color.CornflowerBlue;
            this.btnLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnLogo.BackgroundImages = new System.Drawing.Image[3];
            this.btnLogo.ContextMenuStrip = this.jcmnuFloating;
            this.btnLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnLogo.FlatAppearance.BorderSize = 0;
            this.btnLogo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogo.Location = new System.Drawing.Point(0, 0);
            this.btnLogo.Name = "btnLogo";
            this.btnLogo.Selectable = false;
            this.btnLogo.Size = new System.Drawing.Size(24, 23);
            this.btnLogo.TabIndex = 1;
            this.btnLogo.ToolTipText = "";
            this.btnLogo.UseVisualStyleBackColor = false;
            this.btnLogo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLogo_MouseUp);
            // 
            // jcmnuFloating
            // 
            this.jcmnuFloating.ImageScalingSize = new System.Drawing.Size(12, 12);
            this.jcmnuFloating.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuitemHideMainForm,
            this.mnuitemStartupAllDownload,
            this.mnuitemPauseAllDownload,
            this.mnuitemExit});
            this.jcmnuFloating.Name = "contextMenuStrip";
            this.jcmnuFloating.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.jcmnuFloating.Size = new System.Drawing.Size(167, 92);
            // 
            // mnuitemHideMainForm
            // 
            this.mnuitemHideMainForm.Name = "mnuitemHideMainForm";
            this.mnuitemHideMainForm.Size = new System.Drawing.Size(166, 22);
            this.mnuitemHideMainForm.Text = "隐藏主界面";
            this.mnuitemHideMainForm.Click += new System.EventHandler(this.mnuitemHideMainForm_Click);
            // 
            // mnuitemStartupAllDownload
            // 
            this.mnuitemStartupAllDownload.Name = "mnuitemStartupAllDownload";
            this.mnuitemStartupAllDownload.Size = new System.Drawing.Size(166, 22);
            this.mnuitemStartupAllDownload.Text = "启动所有下载任务";
            // 
            // mnuitemPauseAllDownload
            // 
            this.mnuitemPauseAllDownload.Name = "mnuitemPauseAllDownload";
            this.mnuitemPauseAllDownload.Size = new System.Drawing.Size(166, 22);
            this.mnuitemPauseAllDownload.Text = "暂停所有下载任务";
            // 
            // mnuitemExit
            // 
            this.mnuitemExit.Name = "mnuitemExit";
            this.mnuitemExit.Size = new System.Drawing.Size(166, 22);
            this.mnuitemExit.Text = "退出";
            this.mnuitemExit.Click += new System.EventHandler(this.mnuitemExit_Click);
            // 
            // FloatingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(88, 23);
            this.ControlBox = false;
            this.Controls.Add(this.btnLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(88, 23);
            this.Name = "FloatingForm";
            this.Opacity = 0.88D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Gainsboro;
            this.Load += new System.EventHandler(this.FloatingForm_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FloatingForm_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FloatingForm_Paint);
            this.DoubleClick += new System.EventHandler(this.FloatingForm_DoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FloatingForm_MouseDown);
            this.jcmnuFloating.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem mnuitemHideMainForm;
        private System.Windows.Forms.ToolStripMenuItem mnuitemExit;
        public GARSAVO.LM.Controls.ExtendedControls.ZContextMenu.JContextMenuStrip jcmnuFloating;
        private GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton btnLogo;
        public System.Windows.Forms.ToolStripMenuItem mnuitemStartupAllDownload;
        public System.Windows.Forms.ToolStripMenuItem mnuitemPauseAllDownload;
    }
}
