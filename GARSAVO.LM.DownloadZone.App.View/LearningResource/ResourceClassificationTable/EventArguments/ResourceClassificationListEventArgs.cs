/*
 * Carries what a click on an intro cell reports: the intro text and the cell's position in two
 * coordinate systems, fixed at construction and read-only afterwards.
 */
using System;
using System.Drawing;

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassificationTable.EventArguments
{
	/// <summary>
	/// 分类栏目行中简介单元格的点击事件参数
	/// </summary>
	public class ResourceClassificationListEventArgs : EventArgs
	{
		private string intro;
		/// <summary>
		/// Location of the cell converted from screen coordinates into client coordinates of the
		/// parent of the owning table control.
		/// </summary>
		private Point lPoint;
		private Rectangle rRectangle;

		/// <summary>
		/// 资源简介
		/// </summary>
		public string Intro
		{
			get { return intro; }
		}

		/// <summary>
		/// 简介单元格左上角，以分类栏目集合控件所在的滚动面板为坐标
		/// </summary>
		public Point LPoint
		{
			get { return lPoint; }
		}

		/// <summary>
		/// 简介单元格的屏幕范围
		/// </summary>
		public Rectangle RRectangle
		{
			get { return rRectangle; }
		}

		public ResourceClassificationListEventArgs(string intro, Point lPoint, Rectangle rRectangle)
		{
			this.intro = intro;
			this.lPoint = lPoint;
			this.rRectangle = rRectangle;
		}
	}
}
