/*
 * A breadcrumb-style bar of NavigationItem controls, kept in NavigationItemOwningGroup in depth
 * order. AddItems(name, id, index) drops every entry from index onward, appends a new item at that
 * depth and selects it. Clicking an item selects it, raises Selected and removes deeper items from
 * the panel. ActivateItem clears the previous selection's flag before flagging the new item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.Navigation.EventArguments;

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.Navigation
{
	public class NavigationBar : FlowLayoutPanel
	{
		private System.ComponentModel.IContainer components;

		private NavigationItem selectNavigationItem;

		/// <summary>
		/// 当前选中的导航条目
		/// </summary>
		public NavigationItem SelectNavigationItem
		{
			get { return selectNavigationItem; }
		}

		/// <summary>
		/// 存放动态生成的导航
		/// </summary>
		public List<NavigationItem> NavigationItemOwningGroup = new List<NavigationItem>();

		#region


		public NavigationBar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{ components.Dispose(); }
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// NavigationBar
			// 
			this.AutoSize = true;
			this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.MaximumSize = new System.Drawing.Size(500, 30);
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Size = new System.Drawing.Size(10, 30);
			this.ResumeLayout(false);
		}

		#endregion
		#endregion


		#region Event
		/// <summary>
		/// 选中时发生
		/// </summary>
		public event EventHandler<NavigationEventArgs> Selected;
		protected void OnSelected(NavigationEventArgs e)
		{
			if (Selected != null)
			{
				Selected(this, e);
			}
		}
		#endregion


		#region Mothod

		/// <summary>
		/// 添加导航条目
		/// </summary>
		/// <param name="name">导航条目名</param>
		/// <param name="id">导航条目id</param>
		/// <param name="index">条目索引</param>
		public void AddItems(string name, int id, int index)
		{
			//移除条目
			for (int i = index; i < NavigationItemOwningGroup.Count; i++)
			{
				this.Controls.Remove(NavigationItemOwningGroup[i]);
			}
			int j, k;
			// Removes (Count - index) entries at position index; with Count 4 and index 2 it
			// removes two, leaving items 0 and 1, and an index past Count removes nothing.
			for (j = NavigationItemOwningGroup.Count, k = index; k < j; k++)
			{
				NavigationItemOwningGroup.RemoveAt(index);
			}

			//添加新条目
			NavigationItem navigationItem = new NavigationItem();
			navigationItem.Text = name + "  ";
			navigationItem.ModelId = id;
			navigationItem.Index = index;

			// Needs at least two entries already present, since it recolours the item at position
			// 1.
			if (index == 2)//触发模块时，样式发生相应的变化
			{
				NavigationItemOwningGroup[1].ForeColor = Color.FromArgb(196, 124, 14);
			}
			navigationItem.Click += new EventHandler(navigationItem_Click);
			NavigationItemOwningGroup.Add(navigationItem);
			this.Controls.Add(navigationItem);

			ActivateItem(navigationItem);

		}

		/// <summary>
		/// 触发条目的点击事件
		/// </summary>
		public void navigationItem_Click(object sender, EventArgs e)
		{


			NavigationItem navigationItem = sender as NavigationItem;

			// The root item at index 0 ignores clicks.
			if (navigationItem.Index == 0)
			{
				return;
			}
			selectNavigationItem = navigationItem;

			// Clicking the already selected item does nothing and raises no event.
			if (selectNavigationItem.Selected == true)
			{
				return;
			}

			selectNavigationItem.Selected = true;

			// A call with null e selects the item without raising Selected.
			if (e != null)
			{
				OnSelected(new NavigationEventArgs(selectNavigationItem));
			}

			//移除点击之后的控件
			if (selectNavigationItem == null) return;
			int i = NavigationItemOwningGroup.IndexOf(selectNavigationItem);
			// Deeper items leave the panel only; they stay in NavigationItemOwningGroup until the
			// next AddItems truncates it.
			for (int j = i + 1; j < NavigationItemOwningGroup.Count; j++)
			{
				this.Controls.Remove(NavigationItemOwningGroup[j]);
				this.Refresh();
			}
		}

		/// <summary>
		/// 激活指定的条目
		/// </summary>
		/// <param name="navigationItem"></param>
		private void ActivateItem(NavigationItem navigationItem)
		{
			if (navigationItem == null) return;
			// At first selectNavigationItem is null, so Contains fails and nothing is cleared.
			if (NavigationItemOwningGroup.Contains(selectNavigationItem))
			{
				int i = NavigationItemOwningGroup.IndexOf(selectNavigationItem);
				NavigationItemOwningGroup[i].Selected = false;
			}
			selectNavigationItem = navigationItem;
			selectNavigationItem.Selected = true;
		}
		#endregion
	}
}
