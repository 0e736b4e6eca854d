/*
 * Shows one disk's name, a bar of used space and a used/free/total text; setting DiskSpace or
 * FreeSpace recomputes both from the stored pair.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZCustomProgressBar;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.DownloadZone.App.View.DownloadAssistant.DiskInfo
{
	/// <summary>
	/// 一个磁盘的空间：名称、已用空间条与容量文字
	/// </summary>
	[ToolboxItem(false)]
	public class DiskInfoItem : UserControl
	{
		#region 变量

		private long diskSpace;
		private long freeSpace;
		private string machineName = string.Empty;

		#endregion

		#region 属性

		/// <summary>
		/// 磁盘总空间（字节）
		/// </summary>
		public long DiskSpace
		{
			get { return diskSpace; }
			// Each setter redraws at once, so between setting DiskSpace and FreeSpace the display
			// briefly uses the other, older value.
			set
			{
				diskSpace = value;
				ShowSpace();
			}
		}

		/// <summary>
		/// 磁盘可用空间（字节）
		/// </summary>
		public long FreeSpace
		{
			get { return freeSpace; }
			set
			{
				freeSpace = value;
				ShowSpace();
			}
		}

		/// <summary>
		/// 磁盘名称（“本机空间：”、“扩展卡空间：”）
		/// </summary>
		public string ItemName
		{
			set { lblItemName.Text = value; }
		}

		/// <summary>
		/// 磁盘所属的机器名
		/// </summary>
		public string MachineName
		{
			set { machineName = value; }
		}

		#endregion

		public DiskInfoItem()
		{
			InitializeComponent();
			// At most as wide as the 570 wide DiskInfoView that the pages place leaves it from X 140:
			// anchored left and right, a wider item grows the auto-sized view, which under Mono then
			// moves right at each layout.
			MaximumSize = new Size(424, Height);
		}

		#region 方法

		/// <summary>
		/// 按已用空间的百分比显示
		/// </summary>
		private void ShowSpace()
		{
			// Used space is clamped at zero when free exceeds total, and the percentage truncates;
			// e.g. total 1000 with 250 free gives used 750 and bar 75. A total of zero shows an
			// empty bar instead of dividing.
			long usedSpace = Math.Max(diskSpace - freeSpace, 0);
			jcprgSpace.Value = diskSpace > 0 ? (uint)(usedSpace * 100 / diskSpace) : 0;
			lblSpace.Text = string.Format("已用{0}，可用{1}，共{2}", Formatter.FormatDataSize(usedSpace), Formatter.FormatDataSize(freeSpace), Formatter.FormatDataSize(diskSpace));
		}

		#endregion

		#region 组件设计器生成的代码

		private System.ComponentModel.IContainer components = null;
		private Label lblItemName;
		private JCustomProgressBar jcprgSpace;
		private Label lblSpace;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The name sits at the left, the 95-pixel bar starts at x 85 and the size text at x 185,
		/// all on one row.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblItemName = new Label();
			this.jcprgSpace = new JCustomProgressBar();
			this.lblSpace = new Label();
			this.SuspendLayout();
			// 
			// lblItemName
			// 
			this.lblItemName.AutoSize = true;
			this.lblItemName.ForeColor = Color.FromArgb(100, 100, 100);
			this.lblItemName.Location = new Point(0, 6);
			this.lblItemName.Name = "lblItemName";
			this.lblItemName.Size = new Size(0, 12);
			this.lblItemName.TabIndex = 0;
			// 
			// jcprgSpace
			// 
			this.jcprgSpace.BorderColor = Color.Silver;
			this.jcprgSpace.ChunkColors = new Color[] { Color.FromArgb(71, 178, 0), Color.FromArgb(120, 200, 60) };
			this.jcprgSpace.Location = new Point(85, 5);
			this.jcprgSpace.Name = "jcprgSpace";
			this.jcprgSpace.Size = new Size(95, 14);
			this.jcprgSpace.TabIndex = 1;
			// 
			// lblSpace
			// 
			this.lblSpace.AutoSize = true;
			this.lblSpace.ForeColor = Color.FromArgb(100, 100, 100);
			this.lblSpace.Location = new Point(185, 6);
			this.lblSpace.Name = "lblSpace";
			this.lblSpace.Size = new Size(0, 12);
			this.lblSpace.TabIndex = 2;
			// 
			// DiskInfoItem
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.lblSpace);
			this.Controls.Add(this.jcprgSpace);
			this.Controls.Add(this.lblItemName);
			this.Name = "DiskInfoItem";
			this.Size = new Size(565, 25);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
