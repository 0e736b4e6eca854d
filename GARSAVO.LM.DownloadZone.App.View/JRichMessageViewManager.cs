/*
 * Holds one shared popup reference that pages swap in, and writes descriptions into whichever
 * popup is current.
 */
namespace GARSAVO.LM.DownloadZone.App.View
{
    /// <summary>
    /// 简介弹出框管理：当前页面的简介弹出框及其内容
    /// </summary>
    public static class JRichMessageViewManager
    {
        private static JRichMessageView jRichMessageView;

        /// <summary>
        /// 当前页面的简介弹出框；每个页面在弹出简介前把自己的弹出框设置到这里
        /// </summary>
        public static JRichMessageView JRichMessageView
        {
            get { return jRichMessageView; }
            set { jRichMessageView = value; }
        }

        /// <summary>
        /// 简介内容，显示在当前的简介弹出框中
        /// </summary>
        public static string Content
        {
            // Assigning Content before any popup is set throws NullReferenceException.
            set { jRichMessageView.ReText = value; }
        }
    }
}
