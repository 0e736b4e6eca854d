using System.Drawing;
using System.Windows.Forms;

namespace GARSAVO.LM.AutoUpdater
{
    /// <summary>
    /// 窗体缩小到托盘区、从托盘区还原时的动画
    /// </summary>
    public static class AnimateChangeStateManager
    {
        /// <summary>
        /// 在窗体位置和托盘区（屏幕右下角）之间绘制动画
        /// </summary>
        /// <param name="form">窗体</param>
        /// <param name="bounds">窗体的位置</param>
        /// <param name="restore">true：从托盘区还原到 bounds；false：从 bounds 缩小到托盘区</param>
        public static void Animate(Form form, Rectangle bounds, bool restore)
        {
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            Rectangle tray = new Rectangle(screen.Right - 16, screen.Bottom - 16, 16, 16);
            NativeMethods.RECT from = new NativeMethods.RECT(restore ? tray : bounds);
            NativeMethods.RECT to = new NativeMethods.RECT(restore ? bounds : tray);
            NativeMethods.DrawAnimatedRects(form.Handle, NativeMethods.IDANI_CAPTION, ref from, ref to);
        }
    }
}
