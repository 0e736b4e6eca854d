/*
 * Carries the NavigationItem that a navigation event refers to; it is set once in the constructor
 * and can only be read.
 */
using System;
namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.Navigation.EventArguments
{
	/// <summary>
	/// 导航区域事件
	/// </summary>
	public class NavigationEventArgs:EventArgs
	{
		#region 变量

		private NavigationItem navigationItem;

		#endregion

		#region 属性

		/// <summary>
		/// 导航项
		/// </summary>
		public NavigationItem NavigationItem
		{
			get
			{
				return this.navigationItem;
			}
		}

		#endregion
		#region 构造函数

		public NavigationEventArgs(NavigationItem navigationItem)
		{
			this.navigationItem = navigationItem;
		}

		#endregion
	}
}
