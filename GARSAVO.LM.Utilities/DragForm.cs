/*
 * Wraps user32 calls that let a borderless window be dragged by its client area and give it a drop
 * shadow. MouseDownMessage works when called from a mouse-down handler: it releases mouse capture,
 * then sends WM_SYSCOMMAND with SC_MOVE + HTCAPTION (0xF012), which starts Windows' own move loop.
 */
using System;
using System.Runtime.InteropServices;

namespace GARSAVO.LM.Utilities
{
    /// <summary>
    /// 注意：处理无边框窗体,及拖动
    /// </summary>
    public class DragForm
    {
        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        private extern static bool SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);
        const int WM_SYSCOMMAND = 0x0112;
        const int SC_MOVE = 0xF010;
        const int HTCAPTION = 0x0002;
        const int CS_DROPSHADOW = 0x00020000;
        const int GCL_STYLE = (-26);

        public static void MouseDownMessage(IntPtr hwnd)
        {
            ReleaseCapture();
            SendMessage(hwnd, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
        }

        public static void ShadowMessage(IntPtr hwnd)
        {
            // ORs CS_DROPSHADOW into the window class style. The class style is shared by every
            // window of that class, so the shadow applies to all of them, not only hwnd.
            SetClassLong(hwnd, GCL_STYLE, GetClassLong(hwnd, GCL_STYLE) | CS_DROPSHADOW);
        }
    }
}
