/*
 * A publisher card with a cover, a name, version text and a select button. Clicking the cover, the
 * name or the button raises ItemClick with the card itself as the payload.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Controls.ExtendedControls.ZButton;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.PublisherSelection.EventArguments;

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.PublisherSelection
{
	/// <summary>
	/// 出版社选择项：封面、出版社名、版本与选择按钮
	/// </summary>
	[ToolboxItem(false)]
	public class PublisherSelectionItem : UserControl
	{
		#region 属性

		private int id;
		private string publisherName = string.Empty;

		/// <summary>
		/// 出版社id
		/// </summary>
		public int ID
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// 出版社名
		/// </summary>
		public string PublisherName
		{
			get { return publisherName; }
			set
			{
				publisherName = value;
				// The getter returns the stored field, not the label text.
				this.lblPublisherName.Text = value;
			}
		}

		/// <summary>
		/// 版本说明
		/// </summary>
		public string Content
		{
			set { this.lblContent.Text = value; }
		}

		/// <summary>
		/// 封面；为空时保留原图
		/// </summary>
		public Image Image
		{
			set
			{
				if (null != value)
					pctFace.BackgroundImage = value;
			}
		}

		/// <summary>
		/// 选择按钮图片（三态）
		/// </summary>
		public Image ButtonImage
		{
			set { jcbtnSelect.InitializeBackgroundImages(value); }
		}

		#endregion

		#region 事件

		/// <summary>
		/// 点击出版社项时发生
		/// </summary>
		public event EventHandler<PublisherSelectionEventArgs> ItemClick;

		protected void OnItemClick(PublisherSelectionEventArgs e)
		{
			if (ItemClick != null)
			{
				ItemClick(this, e);
			}
		}

		private void Item_Click(object sender, EventArgs e)
		{
			// Each click wraps this card in new arguments, so handlers identify the card by the ID
			// and name it holds.
			OnItemClick(new PublisherSelectionEventArgs(this));
		}

		#endregion

		public PublisherSelectionItem()
		{
			InitializeComponent();
		}

		#region 组件设计器生成的代码

		private System.ComponentModel.IContainer components = null;
		private PictureBox pctFace;
		private Label lblPublisherName;
		private Label lblContent;
		private JCustomButton jcbtnSelect;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The version text label has no click handler, so only the cover, name and button react.
		/// The name label wraps at 220 pixels because it auto-sizes with that maximum width.
		/// </summary>
		private void InitializeComponent()
		{
			this.pctFace = new PictureBox();
			this.lblPublisherName = new Label();
			this.lblContent = new Label();
			this.jcbtnSelect = new JCustomButton();
			((System.ComponentModel.ISupportInitialize)(this.pctFace)).BeginInit();
			this.SuspendLayout();
			// 
			// pctFace
			// 
			this.pctFace.BackColor = Color.FromArgb(249, 249, 249);
			this.pctFace.BackgroundImageLayout = ImageLayout.Stretch;
			this.pctFace.Cursor = Cursors.Hand;
			this.pctFace.Location = new Point(0, 40);
			this.pctFace.Name = "pctFace";
			this.pctFace.Size = new Size(128, 128);
			this.pctFace.TabIndex = 3;
			this.pctFace.TabStop = false;
			this.pctFace.Click += new EventHandler(this.Item_Click);
			// 
			// lblPublisherName
			// 
			this.lblPublisherName.AutoSize = true;
			this.lblPublisherName.BackColor = Color.Transparent;
			this.lblPublisherName.Cursor = Cursors.Hand;
			this.lblPublisherName.Font = new Font("微软雅黑", 11F, FontStyle.Bold);
			this.lblPublisherName.ForeColor = Color.FromArgb(196, 124, 12);
			this.lblPublisherName.Location = new Point(137, 40);
			this.lblPublisherName.MaximumSize = new Size(220, 0);
			this.lblPublisherName.Name = "lblPublisherName";
			this.lblPublisherName.Size = new Size(0, 19);
			this.lblPublisherName.TabIndex = 2;
			this.lblPublisherName.Click += new EventHandler(this.Item_Click);
			// 
			// lblContent
			// 
			this.lblContent.BackColor = Color.Transparent;
			this.lblContent.Font = new Font("宋体", 9.75F);
			this.lblContent.ForeColor = Color.FromArgb(100, 100, 100);
			this.lblContent.Location = new Point(137, 76);
			this.lblContent.Name = "lblContent";
			this.lblContent.Size = new Size(220, 100);
			this.lblContent.TabIndex = 1;
			// 
			// jcbtnSelect
			// 
			this.jcbtnSelect.BackColor = Color.FromArgb(247, 248, 250);
			this.jcbtnSelect.BackgroundImageLayout = ImageLayout.Stretch;
			this.jcbtnSelect.BackgroundImages = new Image[3];
			this.jcbtnSelect.FlatAppearance.BorderSize = 0;
			this.jcbtnSelect.FlatStyle = FlatStyle.Flat;
			this.jcbtnSelect.Location = new Point(137, 186);
			this.jcbtnSelect.Name = "jcbtnSelect";
			this.jcbtnSelect.Selectable = false;
			this.jcbtnSelect.Size = new Size(100, 32);
			this.jcbtnSelect.TabIndex = 0;
			this.jcbtnSelect.Text = "查看资料";
			this.jcbtnSelect.ToolTipText = "";
			this.jcbtnSelect.UseVisualStyleBackColor = false;
			this.jcbtnSelect.Click += new EventHandler(this.Item_Click);
			// 
			// PublisherSelectionItem
			// 
			this.BackColor = Color.FromArgb(247, 248, 250);
			this.Controls.Add(this.jcbtnSelect);
			this.Controls.Add(this.lblContent);
			this.Controls.Add(this.lblPublisherName);
			this.Controls.Add(this.pctFace);
			this.Margin = new Padding(0);
			this.Name = "PublisherSelectionItem";
			this.Size = new Size(370, 224);
			((System.ComponentModel.ISupportInitialize)(this.pctFace)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
