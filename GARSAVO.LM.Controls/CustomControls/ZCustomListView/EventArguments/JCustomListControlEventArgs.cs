/*
 * Event data that hands one JCustomListItem to list control event handlers; the item is set once
 * at construction and cannot be changed.
 */
using System;

namespace GARSAVO.LM.Controls.CustomControls.ZCustomListView.EventArguments
{
    public class JCustomListControlEventArgs : EventArgs
    {
        private JCustomListItem jCustomListItem = null;
        public JCustomListItem JCustomListItem
        {
            get { return jCustomListItem; }
        }

        /// <summary>
        /// Stores the item exactly as given, including null.
        /// </summary>
        public JCustomListControlEventArgs(JCustomListItem jCustomListItem)
        {
            this.jCustomListItem = jCustomListItem;
        }
    }
}
