/*
 * A titled group of classification items laid out in a flow panel, with one item highlighted as
 * the current choice. AddItems takes over the caller's list, puts each item in the panel, hooks
 * its MouseDown and preselects the item whose ID or IDS matches the given string. An empty list
 * hides the group. Selection goes through the SelectItem setter, where ActivateItem greys the
 * previous item and whitens the new one. A mouse down also raises ResourceClassificationClick, and
 * the panel's paint handler draws a separator before items away from the left edge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification.EventArguments;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification
{
	public class ResourceClassificationGroup : UserControl
	{
		public Label lblTitle;

		private ResourceClassificationItem selectItem;

		/// <summary>
		/// Setting the same item is ignored, and null changes nothing because ActivateItem returns
		/// early.
		/// </summary>
		public ResourceClassificationItem SelectItem
		{
			get { return selectItem; }
			set
			{
				if (selectItem != value)
				{
					ActivateItem(value);
				}
			}
		}

		/// <summary>
		/// 标题,是明显的标识信息
		/// </summary>
		public string ResourceClassificationGroupName
		{
			set
			{
				// The label auto-sizes to the new text, so the skin is reloaded to fit the title
				// image to the new width.
				lblTitle.Text =" "+value+"： ";
				LoadSkins();
			}
		}

		#region
		/// <summary>
		/// 存储列表，方便资源筛选
		/// </summary>
		private List<ResourceClassificationItem> itemsList = new List<ResourceClassificationItem>();
		public ResourceClassificationGroup()
		{
			InitializeComponent();
		}
		#endregion

		#region Event
		/// <summary>
		/// 单击资料分类条目时发生
		/// </summary>
		public event EventHandler<ResourceClassificationEventArgs> ResourceClassificationClick;

		private void OnResourceClassificationClick(ResourceClassificationEventArgs e)
		{
			if (ResourceClassificationClick != null)
			{
				ResourceClassificationClick(this, e);
			}
		}
		#endregion

		#region 组件设计器生成的方法
		private System.ComponentModel.IContainer components;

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

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(60, 5, 10, 5);
			this.flowLayoutPanel1.Size = new System.Drawing.Size(173, 68);
			this.flowLayoutPanel1.TabIndex = 3;
			this.flowLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.flowLayoutPanel1_Paint);
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(0, 9);
			this.lblTitle.MinimumSize = new System.Drawing.Size(40, 18);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(40, 18);
			this.lblTitle.TabIndex = 4;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ResourceClassificationGroup
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.flowLayoutPanel1);
			this.DoubleBuffered = true;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ResourceClassificationGroup";
			this.Size = new System.Drawing.Size(173, 68);
			this.Resize += new System.EventHandler(this.ResourceClassificationControl_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Method

		/// <summary>
		/// 激活指定的条目
		/// </summary>
		/// <param name="resourceClassificationItem"></param>
		private void ActivateItem(ResourceClassificationItem resourceClassificationItem)
		{
			if (resourceClassificationItem == null) return;
			if (itemsList.Contains(selectItem))
			{
				// Only the previous item in the current list is reset to grey.
				int i = itemsList.IndexOf(selectItem);
				itemsList[i].SelectColor = Color.FromArgb(100, 100, 100);
			}
			selectItem = resourceClassificationItem;
			selectItem.SelectColor = Color.White;
		}
		/// <summary>
		/// 载入皮肤
		/// </summary>
		private void LoadSkins()
		{
			// Skipped in the designer.
			if (!DesignMode)
				lblTitle.Image = ImageManager.GetImageFromMap(SkinResourcesManager.GetImage("ClassiFication_Title_bg"), lblTitle.Width);
		}

		/// <summary>
		/// 自动选中
		/// </summary>
		/// <param name="id"></param>
		public void AutoSelect(int id)
		{
			// There is no break, so when several items share an id the last one becomes selected.
			foreach (ResourceClassificationItem item in itemsList)
			{
				if (id == item.ID)
				{
					SelectItem = item;
				}
			}
		}

		/// <summary>
		/// 添加条目
		/// </summary>
		public void AddItems(List<ResourceClassificationItem> itemsList, string ID)
		{
			// Stores the caller's list itself; AutoSelect and ActivateItem work on this same list.
			this.itemsList = itemsList;
			if (this.itemsList.Count > 0)	//如果条目不为空才显示
			{
				this.Visible = true;
				//加载条目
				flowLayoutPanel1.Controls.Clear();
				for (int i = 0; i < this.itemsList.Count; i++)
				{
					this.itemsList[i].MouseDown += new MouseEventHandler(ResourceClassificationGroup_MouseDown);
					flowLayoutPanel1.Controls.Add(this.itemsList[i]);
					// Compares as strings, so ID 12 matches "12"; the last matching item ends up
					// selected.
					if (this.itemsList[i].ID.ToString() == ID || this.itemsList[i].IDS.ToString()==ID)
					{
						SelectItem = this.itemsList[i];
					}
				}
			}
			else    //条目为空则隐藏
			{
				this.Visible = false;
			}
		}

		#endregion

		#region
		/// <summary>
		/// 资料分类点击
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ResourceClassificationGroup_MouseDown(object sender, MouseEventArgs e)
		{
			SelectItem = sender as ResourceClassificationItem;
			// Update paints the new highlight at once, before the click event handlers run.
			this.Update();
			OnResourceClassificationClick(new ResourceClassificationEventArgs(selectItem));
		}

		/// <summary>
		/// 大小改变时调整布局
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ResourceClassificationControl_Resize(object sender, EventArgs e)
		{
			// A height of 0 leaves the height open, so the auto-sized panel wraps at the group's
			// width and grows downward.
			flowLayoutPanel1.MaximumSize = new Size(this.Width, 0);
		}

		/// <summary>
		/// 绘制中间存在的线条
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void flowLayoutPanel1_Paint(object sender, PaintEventArgs e)
		{
			for (int i = 0; i < flowLayoutPanel1.Controls.Count; i++)
			{
				int a = flowLayoutPanel1.Controls[i].Location.X;
				// With left padding 60, the first item of each row sits at X 60 and gets no line;
				// an item at X 120 gets "┆" drawn at X 103.
				if (a >= 80)
				{
					Color c1 = Color.FromArgb(112, 168, 40);
					using (SolidBrush br1 = new SolidBrush(c1))
					{
						e.Graphics.DrawString("┆", new Font("宋体", 10f, FontStyle.Regular), br1, new PointF(flowLayoutPanel1.Controls[i].Location.X - 17, flowLayoutPanel1.Controls[i].Location.Y + 2));
					}
				}
			}
		}
		#endregion

		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
	}
}
