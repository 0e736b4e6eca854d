/*
 * Carries a page index and the page itself as read-only event data for JViewControl events; both
 * values are fixed at construction.
 */
using System;

namespace GARSAVO.LM.Controls.CustomControls.ZViewControl.EventArguments
{
    /// <summary>
    /// 自定义控件的事件参数
    /// </summary>
    public class JViewControlEventArgs : EventArgs
    {
        private int viewPageIndex;
        /// <summary>
        /// 索引值  获取事件参数的索引值
        /// </summary>
        public int ViewPageIndex
        {
            get { return viewPageIndex; }
        }

        private JViewPage jViewPage;
        /// <summary>
        /// 页面  获取事件参数的页面
        /// </summary>
        public JViewPage ViewPage
        {
            get { return jViewPage; }
        }

        /// <summary>
        /// 此类型构造器
        /// </summary>
        public JViewControlEventArgs(int viewPageIndex, JViewPage jViewPage)
        {
            // Both values are stored as given, with no range or null check, and nothing ties the
            // index to the page.
            this.viewPageIndex = viewPageIndex;
            this.jViewPage = jViewPage;
        }
    }
}
