/*
 * Starts the auto-updater unless an uninstall is in progress or another copy of the same
 * executable is already running. In the first case it shows a message; in the second it quietly
 * returns.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace GARSAVO.LM.AutoUpdater
{
    static class Program
    {

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (IsUninstalling())
            {
                MyMessageBox.ShowDialog("正在卸载中不能打开软件自动升级程序！");
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Checked after the uninstall test, so the uninstall message appears even when another
            // instance exists.
            Process instance = GetAutoUpdaterRunningInstance();
            if (instance != null)
            {
                return;
            }          
            AutoUpdater autoUpdata = new AutoUpdater();
            autoUpdata.StartUpdate();      
        }

        /// <summary>
        /// A match needs the same process name and the same executable path, and the current
        /// process is excluded by Id; returns the first such process, or null if there is none.
        /// </summary>
        public static Process GetAutoUpdaterRunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            string fileName = current.MainModule.FileName;
            Process[] processes = Process.GetProcessesByName(current.ProcessName);
            foreach (Process process in processes)
            {
                if ((process.MainModule.FileName == fileName) && (process.Id != current.Id))
                {
                    return process;
                }
            }
            return null;
        }

        private static bool IsUninstalling()
        {
            bool isExists = false;
            // Uninstalling is detected only by a running process named "Au_".
            Process[] procs = Process.GetProcessesByName("Au_");
            foreach (Process proc in procs)
            {
                if (proc.ProcessName.Equals("Au_"))
                {
                    isExists = true;
                    break;
                }
            }
            return isExists;
        }
    }
}
