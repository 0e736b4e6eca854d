/*
 * Read-only click data that pairs a module id with a catalog id; both start at -1, and the
 * constructor always replaces them.
 */
using System;

namespace GARSAVO.LM.DownloadZone.App.View.HomePage.GuessResource.EventArguments
{
	public class GuessResourceItemClickEventArgs : EventArgs
	{
		public int ModuleId
		{
			get { return moduleId; }
		}

		public int CatalogId
		{
			get { return catalogId; }
		}

		private int moduleId = -1;
		private int catalogId = -1;

		public GuessResourceItemClickEventArgs(int moduleId, int catalogId)
		{
			this.moduleId = moduleId;
			this.catalogId = catalogId;
		}
	}
}
