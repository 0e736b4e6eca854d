/*
 * Event data that carries the clicked publisher item itself, so handlers can read its ID and name.
 */
using System;

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.PublisherSelection.EventArguments
{
	/// <summary>
	/// 出版社选择事件参数
	/// </summary>
	public class PublisherSelectionEventArgs : EventArgs
	{
		private PublisherSelectionItem publisherSelectionItem;

		/// <summary>
		/// 被点击的出版社项
		/// </summary>
		public PublisherSelectionItem PublisherSelectionItem
		{
			get { return publisherSelectionItem; }
		}

		/// <summary>
		/// The item is stored as passed, without a null check.
		/// </summary>
		public PublisherSelectionEventArgs(PublisherSelectionItem publisherSelectionItem)
		{
			this.publisherSelectionItem = publisherSelectionItem;
		}
	}
}
