/*
 * Event data that carries one JTextGridViewItem, read back through the read-only JTextGridViewItem
 * property and set only by the constructor.
 */
using System;

namespace GARSAVO.LM.Controls.CustomControls.ZGridView.ZTextGridView.EventArguments
{
    //自定义GridViewItem事件参数
    public class JTextGridViewItemEventArgs : System.EventArgs
    {
        private JTextGridViewItem jTextGridViewItem;

        public JTextGridViewItem JTextGridViewItem
        {
            get { return jTextGridViewItem; }
        }

        public JTextGridViewItemEventArgs(JTextGridViewItem jTextGridViewItem)
        {
            this.jTextGridViewItem = jTextGridViewItem;
        }
    }
}
