/*
 * Wraps machine-level actions: logging off through a user32 call, shutting down or restarting by
 * typing a shutdown command into a hidden command prompt, and looking up the public IP and a
 * network adapter's MAC address. Both lookups share one pattern. Each property returns its cached
 * static field and runs the lookup only while that field is still empty, so a failed or empty
 * lookup is tried again on the next read.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Management;

using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace GARSAVO.LM.Utilities
{
    /// <summary>
    /// 机器相关操作（注销、关机、重启等）。
    /// </summary>
    public class Computer
    {
        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        private static extern int ExitWindowsEx(int uFlags, int dwReserved);

        /// <summary>
        /// An empty string means not yet fetched. GetOuterIpAddress fills this field only when the
        /// parse succeeds.
        /// </summary>
        private static string outerIpAddress = "";
        private static string localMac = "";

        /// <summary>
        /// 外网IP。
        /// </summary>
        public static string OuterIpAddress
        {
            get
            {
                if (outerIpAddress == "")
                    return GetOuterIpAddress();

                return outerIpAddress;
            }
        }

        /// <summary>
        /// 本地Mac。
        /// </summary>
        public static string LocalMac
        {
            get
            {
                if (localMac == "")
                    return GetLocalMac();

                return localMac;
            }
        }
        
        /// <summary>
        /// 注销。
        /// </summary>
        public static void LogoutPC()
        {
            // Flag 0 requests a log-off of the current user. The return value is ignored.
            ExitWindowsEx(0, 0); // 注销系统 
        }

        /// <summary>
        /// 关机。
        /// </summary>
        public static void ShutdownPC()
        {
            Process p = new Process();
            // Input is redirected so the command can be typed into the hidden shell. -s asks for
            // shutdown and -t 0 for no delay. The method returns without waiting for the command
            // to finish.
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true;
            p.Start();
            p.StandardInput.WriteLine("shutdown -s -t 0");
        }

        /// <summary>
        /// 重启。
        /// </summary>
        public static void RebootPC()
        {
            Process p = new Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true;
            p.Start();
            // Same hidden-shell approach as ShutdownPC, with -r to restart instead.
            p.StandardInput.WriteLine("shutdown -r -t 0");
        }
        
        /// <summary>
        /// 获取外网IP。
        /// </summary>
        /// <returns></returns>
        private static string GetOuterIpAddress()
        {
            try
            {
                string url = "http://ipservice.example/service/GetIp.aspx";
                Uri uri = new Uri(url);
                WebRequest request = WebRequest.Create(uri);

                using (Stream s = request.GetResponse().GetResponseStream())
                {
                    using (StreamReader sr = new StreamReader(s, Encoding.Default))
                    {
                        string all = sr.ReadToEnd(); //读取网站的数据            

                        // Takes the text between the first span with id Label1 and the first
                        // closing span tag in the page. Example: an opening tag at index 10, which
                        // is 18 characters long, gives start 28. A closing tag at index 35 then
                        // gives length 7, the seven characters from index 28.
                        int startIndex = all.IndexOf("<span id=\"Label1\">") + "<span id=\"Label1\">".Length;
                        int endIndex = all.IndexOf("</span>") - startIndex;

                        outerIpAddress = all.Substring(startIndex, endIndex);
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return outerIpAddress;
        }

        /// <summary>
        /// 获取本地Mac。
        /// </summary>
        /// <returns></returns>
        private static string GetLocalMac()
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection nics = searcher.Get();

                foreach (ManagementObject mo in nics)
                {
                    // There is no break, so when several adapters have IP enabled, the last one
                    // enumerated wins.
                    if (mo["IPEnabled"].ToString() == "True")
                        localMac = mo["MacAddress"].ToString();
                }

                return localMac;
            }
            catch (Exception ex)
            {
                // On a query failure a fixed fallback string is returned but not cached, so the
                // next read queries again.
                return "127.0.0.1";
            }
        }
    }
}
