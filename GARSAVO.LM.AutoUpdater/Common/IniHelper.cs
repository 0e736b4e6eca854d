/*
 * Reads and writes key/value pairs in Windows INI files by calling the kernel32 profile-string
 * functions directly. Writes and the three-argument read always use Config\AutoUpdater.ini under
 * the application's startup folder. The four-argument read takes any INI path.
 */
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace GARSAVO.LM.AutoUpdater.Common
{
    public class IniHelper
    {
        /// <summary>
        /// Built once, when the class is first used, from the startup folder; every WriteInivalue
        /// call and every three-argument ReadString call goes to this file.
        /// </summary>
        private static string FFileName = Application.StartupPath + @"\Config\" + @"AutoUpdater.ini";

        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(
          string section, //节点名
          string key, //键
        string val, //值
        string filePath//文件路径
        );
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
       string lpAppName, //要在其中查找关键字的节名
       string lpKeyName, //要获取的项名或关键字
       string  lpDefault, //如果没有发现相应的关键字，返回的默认值
       StringBuilder lpReturnedString, //指定一个字符缓冲区，用来装载所返回的关键字值
       int nSize, // 装载数据缓冲区的大小
       string FilePath //初始化文件的路径
       );
        /// <summary>
        /// 写入INI文件
        /// </summary>
        /// <param name="section">INI文件中的段落</param>
        /// <param name="key">INI文件中的关键字</param>
        /// <param name="value">INI文件中关键字的数值</param>
        public static void WriteInivalue(string section, string key, string value)
        {
            IniHelper.WritePrivateProfileString(section, key, value, FFileName);
        }
        /// <summary>
        /// 读取INI文件
        /// </summary>
        /// <param name="section">INI文件中的段落名</param>
        /// <param name="key">INI文件中的关键字</param>
        /// <param name="def">无对应值时的默认值</param>
        /// <returns></returns>
        public static string ReadString(string section, string key, string def)
        {
            // The 1024-character buffer caps the value, so a longer value comes back cut short; a
            // missing section or key yields def instead.
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(section, key, def, temp, 1024, FFileName);
            return temp.ToString();
        }
        /// <summary>
        /// Works like the overload above but reads from the given file, so callers can query INI
        /// files other than AutoUpdater.ini.
        /// </summary>
        public static string ReadString(string section, string key, string def, string filePath)
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(section, key, def, temp, 1024, filePath);
            return temp.ToString();
        }
    }
}
