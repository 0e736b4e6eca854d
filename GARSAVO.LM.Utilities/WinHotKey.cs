using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GARSAVO.LM.Utilities
{
    /// <summary>
    /// 注册、使用全局热键的工具类
    /// </summary>
    public class WinHotKey
    {
        /// <summary>
        /// 向系统注册一个全局热键
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="id">要定义的关键标识符不能与其他ID冲突</param>
        /// <param name="fsModifiers">辅助按键MOD_ALT、MOD_CONTROL、MOD_SHIFT、MOD_WIN</param>
        /// <param name="vk">热键</param>
        /// <returns></returns>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk);
        /// <summary>
        ///  取消注册全局热键
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);
        /// <summary>
        /// ModifierKeys 是FormsKey组成部分  
        /// </summary>
        [Flags()]
        public enum KeyModifiers
        {
            /// <summary>
            /// Values match the Win32 MOD_ bit flags and can be combined.
            /// </summary>
            None = 0,
            Alt = 1,
            Control = 2,
            Shift = 4,
            /// <summary>
            /// 5 is Alt | Shift, not a separate key, so passing Space registers Alt+Shift.
            /// </summary>
            Space=5,
            Windows = 8,
        }
    }
}
