/*
 * Read-only event data wrapping the ResourceClassificationItem that ResourceClassificationGroup
 * reports after a mouse down.
 */
using System;

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification.EventArguments
{
	public class ResourceClassificationEventArgs : EventArgs
	{
		private ResourceClassificationItem resourceClassificationItem;

		public ResourceClassificationItem ResourceClassificationItem
		{
			get { return resourceClassificationItem; }
		}

		public ResourceClassificationEventArgs(ResourceClassificationItem resourceClassificationItem)
		{
			this.resourceClassificationItem = resourceClassificationItem;
		}
	}
}
