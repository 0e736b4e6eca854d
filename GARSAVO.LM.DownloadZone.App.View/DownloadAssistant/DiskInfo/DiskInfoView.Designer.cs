namespace GARSAVO.LM.DownloadZone.App.View.DownloadAssistant.DiskInfo
{
	partial class DiskInfoView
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

		private void InitializeComponent()
		{
			this.pctMachine = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblMachineName = new System.Windows.Forms.Label();
			this.diskInfoItem2 = new DiskInfoItem();
			this.diskInfoItem1 = new DiskInfoItem();
			((System.ComponentModel.ISupportInitialize)(this.pctMachine)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pctMachine
			// 
			this.pctMachine.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
			this.pctMachine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pctMachine.Location = new System.Drawing.Point(1, 2);
			this.pctMachine.Name = "pctMachine";
			this.pctMachine.Size = new System.Drawing.Size(130, 80);
			this.pctMachine.TabIndex = 0;
			this.pctMachine.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblMachineName);
			this.panel1.Location = new System.Drawing.Point(2, 82);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(130, 18);
			this.panel1.TabIndex = 3;
			// 
			// lblMachineName
			// 
			this.lblMachineName.AutoSize = true;
			this.lblMachineName.BackColor = System.Drawing.Color.Transparent;
			this.lblMachineName.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
			this.lblMachineName.Location = new System.Drawing.Point(65, 2);
			this.lblMachineName.Name = "lblMachineName";
			this.lblMachineName.Size = new System.Drawing.Size(0, 12);
			this.lblMachineName.TabIndex = 2;
			// 
			// diskInfoItem2
			// 
			this.diskInfoItem2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.diskInfoItem2.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
			this.diskInfoItem2.DiskSpace = 0L;
			this.diskInfoItem2.FreeSpace = 0L;
			this.diskInfoItem2.ItemName = "";
			this.diskInfoItem2.Location = new System.Drawing.Point(140, 15);
			this.diskInfoItem2.MachineName = "";
			this.diskInfoItem2.Name = "diskInfoItem2";
			this.diskInfoItem2.Size = new System.Drawing.Size(565, 25);
			this.diskInfoItem2.TabIndex = 2;
			this.diskInfoItem2.Visible = false;
			// 
			// diskInfoItem1
			// 
			this.diskInfoItem1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.diskInfoItem1.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
			this.diskInfoItem1.DiskSpace = 0L;
			this.diskInfoItem1.FreeSpace = 0L;
			this.diskInfoItem1.ItemName = "";
			this.diskInfoItem1.Location = new System.Drawing.Point(140, 37);
			this.diskInfoItem1.MachineName = "";
			this.diskInfoItem1.Name = "diskInfoItem1";
			this.diskInfoItem1.Size = new System.Drawing.Size(568, 25);
			this.diskInfoItem1.TabIndex = 2;
			this.diskInfoItem1.Visible = false;
			// 
			// DiskInfoView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.diskInfoItem2);
			this.Controls.Add(this.diskInfoItem1);
			this.Controls.Add(this.pctMachine);
			this.DoubleBuffered = true;
			this.Name = "DiskInfoView";
			this.Size = new System.Drawing.Size(711, 105);
			((System.ComponentModel.ISupportInitialize)(this.pctMachine)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.PictureBox pctMachine;
		private DiskInfoItem diskInfoItem1;
		private DiskInfoItem diskInfoItem2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblMachineName;
	}
}
