/*
 * A plain auto-sized label used as a navigation entry, carrying an id and its position in the bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.Navigation
{
	/// <summary>
	/// 导航条目
	/// </summary>
	public class NavigationItem : Label
	{
		#region 变量

		private int modelId;
		private int index;
		private bool selected;

		#endregion

		#region 属性

		/// <summary>
		/// 导航条目id
		/// </summary>
		public int ModelId
		{
			get { return modelId; }
			set { modelId = value; }
		}

		/// <summary>
		/// 条目在导航栏中的索引
		/// </summary>
		public int Index
		{
			get { return index; }
			set { index = value; }
		}

		/// <summary>
		/// 是否选中：选中的条目不可再点击
		/// </summary>
		public bool Selected
		{
			get { return selected; }
			set
			{
				selected = value;
				// Only the cursor shows the state: a selected item gets the default cursor, and
				// the others get the hand.
				this.Cursor = value ? Cursors.Default : Cursors.Hand;
			}
		}

		#endregion

		#region 构造函数

		public NavigationItem()
		{
			this.AutoSize = true;
			this.Margin = new Padding(0);
			// The hand cursor matches the unselected state that items start in.
			this.Cursor = Cursors.Hand;
			this.ForeColor = Color.FromArgb(100, 100, 100);
		}

		#endregion
	}
}
