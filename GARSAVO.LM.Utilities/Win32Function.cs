/*
 * Suspends and resumes painting of a window through WM_SETREDRAW, so many changes can be made
 * without flicker. Calls pair up: ProhibitionDraw first, then RelieveDraw, which re-enables
 * drawing and forces a full repaint. The repaint is needed because changes made while drawing was
 * off are not painted on their own.
 */
using System;
using System.Runtime.InteropServices;

namespace GARSAVO.LM.Utilities
{
    public class Win32Function
    {
        #region 常用Windows API函数
        #region 窗口重绘相关
        const int WM_SETREDRAW = 0xB;
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, bool wParam, string lParam);

        [DllImport("user32.dll")]
        private static extern bool RedrawWindow(IntPtr hWnd, IntPtr prect, IntPtr hrgnUpdate, UInt32 flags);
        #endregion
        #endregion


        public static void ProhibitionDraw(IntPtr hwnd)
        {
            SendMessage(hwnd, WM_SETREDRAW, false, null);
        }

        public static void RelieveDraw(IntPtr hwnd)
        {
            SendMessage(hwnd, WM_SETREDRAW, true, null);
            RedrawWindow(hwnd, IntPtr.Zero, IntPtr.Zero, 0x0001 | 0x0004 | 0x0080);
        }
    }
}
