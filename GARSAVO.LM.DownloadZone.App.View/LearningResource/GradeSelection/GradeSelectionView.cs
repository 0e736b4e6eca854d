/*
 * A small control that shows the chosen grade name. Moving the mouse onto it opens a popup grid of
 * grades, grouped as in LocalCache.GradeDictionary. Opening installs a global mouse hook and
 * subscribes to its MouseMove. Picking an item or moving outside both the control and the popup
 * disposes the popup, clears the active flag, unsubscribes and uninstalls the hook. A pick also
 * updates the label and is forwarded through GradeSelected. AutoDispose closes a popup that is
 * still open when the owner goes away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GARSAVO.LM.Controls.CustomControls.ZGridView.ZTextGridView;
using GARSAVO.LM.Controls.CustomControls.ZGridView.ZTextGridView.EventArguments;
using GARSAVO.LM.Hooks;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.LocalDataProviders.Caches.DataStructures;
using GARSAVO.LM.SysEnvironments.LMSys;

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.GradeSelection
{
	public class GradeSelectionView : UserControl
	{
		/// <summary>
		/// True only while the popup is open; MouseHook_MouseMove ignores hook events while it is
		/// false.
		/// </summary>
		private bool active = false;	//设置开关,当非本身控件时关闭

		private JTextGridViewForm gradeSelectMenu;

		public string Grade
		{
			get { return lblGrade.Text; }
			set { lblGrade.Text = value; }
		}

		/// <summary>
		/// Write-only: maps the id to a name through GetGradeName, so an unknown id leaves the
		/// label empty.
		/// </summary>
		public int GradeID
		{
			set
			{
				lblGrade.Text = GetGradeName(value);
			}
		}

		#region

		public GradeSelectionView()
		{
			InitializeComponent();
		}
		#endregion


		#region Event

		public event EventHandler<JTextGridViewItemEventArgs> GradeSelected;

		protected void OnGradeSelected(JTextGridViewItemEventArgs e)
		{
			if (GradeSelected != null)
			{
				GradeSelected(this, e);
			}
		}

		/// <summary>
		/// 鼠标进入选择控件事件
		/// </summary>
		private void GradeSelectModel_MouseEnter(object sender, EventArgs e)
		{
			// MouseEnter can fire many times, so the null check keeps it to one popup and one hook
			// subscription at a time.
			if (gradeSelectMenu == null)		//设置变量防止重复构造
			{
				MouseHook.InstallMouseHookProc();
				MouseHook.MouseMove += new MouseEventHandler(MouseHook_MouseMove);
				gradeSelectMenu = new JTextGridViewForm();
				gradeSelectMenu.StartPosition = FormStartPosition.Manual;
				active = true;
				gradeSelectMenu.ColumnNumber = 5;
				gradeSelectMenu.AddItems(GetGradeInfo(), LMSysEnvironment.CurrentGradeID);
				// Aligns the popup's right edge with the label's right edge, just below it; e.g.
				// label X 57, width 60, popup width 300 gives client X -183 before PointToScreen
				// converts it.
				gradeSelectMenu.Location = PointToScreen(new Point(lblGrade.Location.X - gradeSelectMenu.Width + lblGrade.Width, lblGrade.Location.Y + lblGrade.Height));
				gradeSelectMenu.jTextGridViewControl.JTextGridViewClick += new EventHandler<JTextGridViewItemEventArgs>(jTextGridViewControl_JTextGridViewClick);
				gradeSelectMenu.Visibled();
				gradeSelectMenu.Show(FindForm());
			}
		}

		/// <summary>
		/// 选择年级子菜单点击事件
		/// </summary>
		private void jTextGridViewControl_JTextGridViewClick(object sender, JTextGridViewItemEventArgs e)
		{
			lblGrade.Text = e.JTextGridViewItem.Text;
			if (gradeSelectMenu != null)
			{
				gradeSelectMenu.Dispose();
				gradeSelectMenu = null;
			}
			// Raised after the popup is disposed, with new args that wrap the same picked item.
			OnGradeSelected(new JTextGridViewItemEventArgs(e.JTextGridViewItem));		//向大控件转发选中消息
			active = false;
			// Removing a new delegate works because delegates compare equal by target and method.
			MouseHook.MouseMove -= new MouseEventHandler(MouseHook_MouseMove);
			MouseHook.UninstallMouseHookProc();
		}

		/// <summary>
		/// 鼠标进入冲突区域之后离开时仍需关闭弹出菜单控件
		/// </summary>
		private void MouseHook_MouseMove(object sender, MouseEventArgs e)
		{
			if (active == true)         //添加标记防止重复构造
			{
				// Both rectangles are in screen coordinates, so the popup stays open while the
				// pointer moves from the label into the popup.
				Rectangle gradeSelectRectangle = RectangleToScreen(ClientRectangle);  //将自己客户区坐标转换为屏幕坐标
				Rectangle gradeSelectMenuRectangle = gradeSelectMenu.RectangleToScreen(gradeSelectMenu.ClientRectangle);
				if (!gradeSelectRectangle.Contains(MouseHook.MouseLocation) && !gradeSelectMenuRectangle.Contains(MouseHook.MouseLocation))
				{
					gradeSelectMenu.Dispose();
					gradeSelectMenu = null;
					active = false;
					MouseHook.MouseMove -= new MouseEventHandler(MouseHook_MouseMove);
					MouseHook.UninstallMouseHookProc();
				}
			}
		}
		#endregion


		#region Mothod

		/// <summary>
		/// 申请销毁窗体时如果子菜单未关闭调用此函数执行关闭
		/// </summary>
		public void AutoDispose()
		{
			// Disposes an open popup and clears active so later hook moves are ignored; the hook
			// subscription itself is left as is.
			if (active == true)
			{
				if (gradeSelectMenu != null)
				{
					gradeSelectMenu.Dispose();
					gradeSelectMenu = null;
					active = false;
				}
			}
		}

		/// <summary>
		/// Linear search over every group; the first matching ID wins, and "" is returned when none
		/// match.
		/// </summary>
		public string GetGradeName(int gradeId)
		{
			foreach (string key in LocalCache.GradeDictionary.Keys)
			{
				for (int i = 0; i < LocalCache.GradeDictionary[key].Count; i++)
				{
					if (LocalCache.GradeDictionary[key][i].ID == gradeId)
					{
						return LocalCache.GradeDictionary[key][i].Name;
					}
				}
			}
			return "";
		}

		/// <summary>
		/// 获得年级信息
		/// </summary>
		/// <returns>年级信息</returns>
		private Dictionary<string, List<JTextGridViewItem>> GetGradeInfo()
		{
			// Keeps the cache's group keys and builds fresh items each call, one per grade,
			// carrying Name and ID.
			Dictionary<string, List<JTextGridViewItem>> gradeDictionary = new Dictionary<string, List<JTextGridViewItem>>();
			foreach (string key in LocalCache.GradeDictionary.Keys)
			{
				List<JTextGridViewItem> jTextList = new List<JTextGridViewItem>();
				for (int i = 0; i < LocalCache.GradeDictionary[key].Count; i++)
				{
					JTextGridViewItem jText = new JTextGridViewItem();
					jText.Text = LocalCache.GradeDictionary[key][i].Name;
					jText.ID = LocalCache.GradeDictionary[key][i].ID;
					jTextList.Add(jText);
				}
				gradeDictionary.Add(key, jTextList);
			}
			return gradeDictionary;
		}
		#endregion

		#region 组件设计器生成的代码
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
			this.label1 = new System.Windows.Forms.Label();
			this.lblGrade = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(124)))), ((int)(((byte)(12)))));
			this.label1.Location = new System.Drawing.Point(4, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "您已选择";
			// 
			// lblGrade
			// 
			this.lblGrade.AutoSize = true;
			this.lblGrade.BackColor = System.Drawing.Color.Transparent;
			this.lblGrade.Font = new System.Drawing.Font("微软雅黑", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblGrade.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(124)))), ((int)(((byte)(12)))));
			this.lblGrade.Location = new System.Drawing.Point(57, 4);
			this.lblGrade.Name = "lblGrade";
			this.lblGrade.Size = new System.Drawing.Size(0, 22);
			this.lblGrade.TabIndex = 2;
			// 
			// GradeSelectionView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.lblGrade);
			this.Controls.Add(this.label1);
			this.DoubleBuffered = true;
			this.Name = "GradeSelectionView";
			this.Size = new System.Drawing.Size(140, 32);
			this.MouseEnter += new System.EventHandler(this.GradeSelectModel_MouseEnter);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblGrade;
	}
}
