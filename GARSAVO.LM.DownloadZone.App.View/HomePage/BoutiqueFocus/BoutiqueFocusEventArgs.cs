/*
 * Carries a module id string for a boutique focus event; the "-1" default is replaced by the
 * constructor and the setter stays public.
 */
using System;

using GARSAVO.LM.LocalDataProviders.Caches.DataStructures;

namespace GARSAVO.LM.DownloadZone.App.View.HomePage.BoutiqueFocus
{
	public class BoutiqueFocusEventArgs : EventArgs
	{
		public string ModuleId
		{
			get { return moduleId; }
			set { moduleId = value; }
		}

		private string moduleId = "-1";

		public BoutiqueFocusEventArgs(string moduleId)
		{
			this.moduleId = moduleId;
		}
	}
}
