namespace GARSAVO.LM.ServiceAuxiliaryModules.Animations
{
    partial class CopyAnimation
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lbProgress = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.jcprgTotle = new GARSAVO.LM.Controls.CustomControls.ZCustomProgressBar.JCustomProgressBar();
            this.jcbtnStop = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton();
            this.SuspendLayout();
            // 
            // lbProgress
            // 
            this.lbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbProgress.AutoSize = true;
            this.lbProgress.Location = new System.Drawing.Point(424, 4);
            this.lbProgress.Name = "lbProgress";
            this.lbProgress.Size = new System.Drawing.Size(35, 12);
            this.lbProgress.TabIndex = 4;
            this.lbProgress.Text = "13/20";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "总进度";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(103, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(395, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "正在下载资料到机器，请勿断开USB连接，以免造成数据丢失或文件损坏！";
            // 
            // jcprgTotle
            // 
            this.jcprgTotle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.jcprgTotle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(154)))), ((int)(((byte)(204)))));
            this.jcprgTotle.ChunkColors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(190)))), ((int)(((byte)(245))))),
            System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(214)))), ((int)(((byte)(160)))))};
            this.jcprgTotle.Location = new System.Drawing.Point(50, 3);
            this.jcprgTotle.MaximumValue = ((uint)(100u));
            this.jcprgTotle.MinimumValue = ((uint)(0u));
            this.jcprgTotle.Name = "jcprgTotle";
            this.jcprgTotle.Size = new System.Drawing.Size(370, 15);
            this.jcprgTotle.TabIndex = 1;
            this.jcprgTotle.Text = "jCustomProgressBar1";
            this.jcprgTotle.Value = ((uint)(0u));
            // 
            // jcbtnStop
            // 
            this.jcbtnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.jcbtnStop.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.jcbtnStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcbtnStop.BackgroundImages = new System.Drawing.Image[3];
            this.jcbtnStop.FlatAppearance.BorderSize = 0;
            this.jcbtnStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcbtnStop.Location = new System.Drawing.Point(522, 10);
            this.jcbtnStop.Name = "jcbtnStop";
            this.jcbtnStop.Selectable = false;
            this.jcbtnStop.Size = new System.Drawing.Size(75, 23);
            this.jcbtnStop.TabIndex = 0;
            this.jcbtnStop.Text = "停止";
            this.jcbtnStop.ToolTipText = "";
            this.jcbtnStop.UseVisualStyleBackColor = false;
            // 
            // CopyAnimation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(242)))), ((int)(((byte)(239)))));
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbProgress);
            this.Controls.Add(this.jcprgTotle);
            this.Controls.Add(this.jcbtnStop);
            this.Name = "CopyAnimation";
            this.Size = new System.Drawing.Size(600, 37);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private GARSAVO.LM.Controls.CustomControls.ZCustomProgressBar.JCustomProgressBar jcprgTotle;
        private System.Windows.Forms.Label lbProgress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        public GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton jcbtnStop;
    }
}
