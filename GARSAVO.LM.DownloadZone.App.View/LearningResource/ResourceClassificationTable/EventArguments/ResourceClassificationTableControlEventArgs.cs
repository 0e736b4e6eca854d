/*
 * Event data that hands a classification row to listeners; the row is set once in the constructor
 * and can only be read afterwards.
 */
using System;

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassificationTable.EventArguments
{
	/// <summary>
	/// 分类栏目行选中事件参数
	/// </summary>
	public class ResourceClassificationTableControlEventArgs : EventArgs
	{
		private ResourceClassificationListItem resourceClassificationListItem;

		/// <summary>
		/// 被选中的分类栏目行
		/// </summary>
		public ResourceClassificationListItem ResourceClassificationListItem
		{
			get { return resourceClassificationListItem; }
		}

		public ResourceClassificationTableControlEventArgs(ResourceClassificationListItem resourceClassificationListItem)
		{
			// Stored as given; null is not rejected.
			this.resourceClassificationListItem = resourceClassificationListItem;
		}
	}
}
