/*
 * Plays AnimateWindow effects on WinForms forms: CloseCENTER collapses a form toward its center
 * over 600 ms and hides it, and ShowBLEND fades it in over 200 ms.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GARSAVO.LM.Utilities
{
    public class FormUtil
    {
        static int AW_CENTER = 0x00000010;
        static int AW_HIDE = 0x00010000;
        static int AW_BLEND = 0x00080000;

        [DllImport("user32")]
        private static extern bool AnimateWindow(IntPtr hwnd,
                                                        int dwTime,
                                                        int dwFlags);

        public static void CloseBLEND(Form form)
        {
        }
        public static void CloseCENTER(Form form)
        {
            // Reading form.Handle creates the window handle if it does not exist yet.
            AnimateWindow(form.Handle, 600, AW_CENTER | AW_HIDE);
        }

        public static void ShowBLEND(Form form)
        {
            AnimateWindow(form.Handle, 200, AW_BLEND);//淡入效果
        }


    }
}
