/*
 * Event data that carries one JGridViewItem, read back through the read-only JGridViewItem
 * property and set only by the constructor.
 */
using System;

namespace GARSAVO.LM.Controls.CustomControls.ZGridView.ZExGridView.EventArguments
{
    //自定义GridViewItem事件参数
    public class JGridViewItemEventArgs : System.EventArgs
    {
        private JGridViewItem jGridViewItem;

        public JGridViewItem JGridViewItem
        {
            get { return jGridViewItem; }
        }

        public JGridViewItemEventArgs(JGridViewItem jGridViewItem)
        {
            this.jGridViewItem = jGridViewItem;
        }
    }
}
