/*
 * Event data holding a list of resource ids; the constructor keeps the caller's list reference, so
 * later changes to that list show through ResourceIds.
 */
using System;
using System.Collections.Generic;

namespace GARSAVO.LM.DownloadZone.App.View.HomePage.GuessResource.EventArguments
{
	public class GuessResourceLoadEventArgs : EventArgs
	{
		public List<int> ResourceIds
		{
			get { return resourceIds; }
		}

		private List<int> resourceIds = new List<int>();

		public GuessResourceLoadEventArgs(List<int> resourceIds)
		{
			this.resourceIds = resourceIds;
		}
	}
}
