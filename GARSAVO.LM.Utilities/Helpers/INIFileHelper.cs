/*
 * Thin wrappers over the Windows private-profile functions for reading and writing INI files by
 * section and key. Strings are read into fixed-size buffers, so a value or section longer than its
 * buffer is truncated, or, in ReadIniAllKeys, dropped. The section readers turn the API's
 * null-separated output into a string, an array or a Hashtable. Most declarations use ANSI
 * marshalling, while ReadIniAllKeys uses a CharSet.Auto declaration and decodes with the matching
 * automatic string conversion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace GARSAVO.LM.Utilities.Helpers
{
    public   class INIFileHelper
    {
          #region API函数声明

        [DllImport("Kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern bool WritePrivateProfileString(string sectionName, string keyName, string keyValue, string filepath);

        [DllImport("Kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileString(string sectionName, string keyName, string defaultValue, StringBuilder returnValue, int bufferSize, string filepath);

        [DllImport("Kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileInt(string sectionName, string keyName, int defaultValue, string filepath);

        [DllImport("Kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern bool WritePrivateProfileSection(string sectionName, string value, string filpath);

        /// <summary>
        /// The two overloads here differ only in buffer type. GetSection and GetAllKeys_Values use
        /// the byte-array one.
        /// </summary>
        [DllImport("Kernel32.DLL ", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileSection(string sectionName, StringBuilder returnValue, int bufferSize, string filepath);

        [DllImport("Kernel32.DLL ", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileSection(string sectionName, byte[] returnValues, int bufferSize, string filepath);

        [DllImport("Kernel32.DLL ", CharSet = CharSet.Ansi)]
        private static extern bool WritePrivateProfileStruct(string sectionName, string keyName, IntPtr structAddress, int structSize, string filepath);

        [DllImport("Kernel32.DLL ", CharSet = CharSet.Ansi)]
        private static extern bool GetPrivateProfileStruct(string sectionName, string keyName, IntPtr structAddress, int structSize, string filepath);

        [DllImport("Kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileSectionNames(IntPtr bufferAddress, int bufferSize, string filepath);

        /// <summary>
        /// ReadIniAllKeys calls this overload. Under CharSet.Auto it binds to the wide-character
        /// form on current Windows, so nSize counts two-byte characters.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern uint GetPrivateProfileSection(
        string lpAppName, 
        IntPtr lpReturnedString,
        uint nSize, 
        string lpFileName 
        );

        #endregion

        #region IniFileHelper方法

        /// <summary>
        /// 写值
        /// 说明：当节点中的键不存在时，API函数WritePrivateProfileString()会自动创建该键
        /// </summary>
        /// <param name="sectionName">节点名称</param>
        /// <param name="keyName">键名称。如果为null，则删除指定的节点及其所有的项</param>
        /// <param name="keyValue">键值。如果为null，则删除指定节点中的指定键(一项)，否则写入指定的键值</param>
        /// <param name="filepath">所写入的文件名称（要绝对路径）</param>
        public static bool Write(string sectionName, string keyName, string keyValue, string filepath)
        {
            return WritePrivateProfileString(sectionName, keyName, keyValue, filepath);
        }

        /// <summary>
        /// 读字符串的值
        /// </summary>
        /// <param name="sectionName">节点名称</param>
        /// <param name="keyName">键名称</param>
        /// <param name="filepath">所读取的文件名称(要绝对路径)</param>
        /// <returns></returns>
        public static string GetStringKeyValue(string sectionName, string keyName, string filepath)
        {
            // Reads up to 1023 characters plus a terminator. A missing key or section gives the
            // empty-string default, so absence and an empty value look the same.
            StringBuilder tempStringBuilder = new StringBuilder(1024);
            GetPrivateProfileString(sectionName, keyName, string.Empty, tempStringBuilder, tempStringBuilder.Capacity, filepath);
            return tempStringBuilder.ToString();
        }

        /// <summary>
        /// 读整数的值
        /// </summary>
        /// <param name="sectionName">节点名称</param>
        /// <param name="keyName">键名称</param>
        /// <param name="filepath">所读取的文件名称(要绝对路径)</param>
        /// <returns></returns>
        public static int GetIntKeyValue(string sectionName, string keyName, string filepath)
        {
            // int.MinValue is passed as the default, so a caller can compare against it to detect
            // a missing key.
            return GetPrivateProfileInt(sectionName, keyName, int.MinValue, filepath);
        }

        /// <summary>
        /// 删除一个节点(Section)及其所有的键
        /// </summary>
        /// <param name="sectionName">节点名称</param>
        /// <param name="filepath">欲删除的文件名称(要绝对路径)</param>
        /// <returns></returns>
        public static bool DeleteSection(string sectionName, string filepath)
        {
            return WritePrivateProfileString(sectionName, null, null, filepath);
        }

        /// <summary>
        /// 删除一个键(Key)
        /// </summary>
        /// <param name="sectionName">节点名称</param>
        /// <param name="keyName">键名称</param>
        /// <param name="filepath">欲删除的文件名称(要绝对路径)</param>
        /// <returns></returns>
        public static bool DeleteKey(string sectionName, string keyName, string filepath)
        {
            return WritePrivateProfileString(sectionName, keyName, null, filepath);
        }

        /// <summary>
        /// 获取INI文件中所有节点(Section)的名称(In C#)
        /// </summary>
        /// <param name="filepath">欲获取的文件完整路径名</param>
        /// <returns>返回INI文件中所有节点的名称数组，如果读取出错或者文件中没有节点则返回null</returns>
        public static string[] GetAllSectionNames(string filepath)
        {
            string[] result;

            // 前32767字符用来接收结果
            IntPtr pReturnedString = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(32767);

            // 调用API函数获取该文件中INI文件中所有节点(Section)的名称
            int bytesReturned = GetPrivateProfileSectionNames(pReturnedString, 32767, filepath);

            // A zero count means no sections or no readable file. The buffer is freed before
            // returning null.
            if (bytesReturned == 0)
            {
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pReturnedString);
                return null;
            }

            // The names come back separated by single nulls, and the count excludes the final
            // terminator. Dropping the last character and splitting on '\0' (new char[1] holds one
            // null char) yields the names. Example: a count of 4 over A\0B\0 keeps A\0B, which
            // splits into A and B.
            string local = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(pReturnedString, bytesReturned).ToString();
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pReturnedString);

            //use of Substring below removes terminating null for split
            result = local.Substring(0, local.Length - 1).Split(new char[1]);
            return result;
        }

        /// <summary>
        /// 写入INI节点(section)
        /// </summary>
        /// <param name="sectionName">节点名</param>
        /// <param name="value">要写入的内容(注，若要回车换行，可使用"/r"即可(如：value="键名1=键值1/r键名2=键值2/r..."))</param>
        /// <param name="filpath">INI文件的完整路径</param>
        /// <returns></returns>
        private static bool WriteSection(string sectionName, string value, string filpath)
        {
            return WritePrivateProfileSection(sectionName, value, filpath);
        }

        /// <summary>
        /// 读取INI节点(Section)
        /// </summary>
        /// <param name="sectionName">节点名称</param>
        /// <param name="filepath">欲获取节点的文件完整路径</param>
        /// <returns>返回节点内容</returns>
        public static string GetSection(string sectionName, string filepath)
        {
            //返回值最大为512个字符
            byte[] sqlBuffer = new byte[512];
            // The count excludes the final terminator. Empty entries are dropped and the remaining
            // key=value lines are joined with newlines, so a=1\0b=2\0 gives the two lines a=1 and
            // b=2. A section longer than the 512-byte buffer comes back truncated.
            int sqlLength = GetPrivateProfileSection(sectionName, sqlBuffer, sqlBuffer.Length, filepath);
            return string.Join(Environment.NewLine, Encoding.Default.GetString(sqlBuffer, 0, sqlLength).Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// 读取INI文件中所有key和value，存储字符串数组(In C#)
        /// </summary>
        /// <param name="section">INI文件中的某个Section标记,填空null会获取整个文件所有Key的值</param>
        /// <param name="filePath">INI文件路径名称</param>
        /// <returns>返回INI文件中section节点下所有的key和value</returns>
        public static string[] ReadIniAllKeys(string section, string filePath)
        {
            // nSize is given in characters while the allocation is in bytes, hence the doubling
            // for two-byte characters.
            uint MAX_BUFFER = 32767;        //定义最大的返回字符数量为32767，缓存大小是它的两倍
            string[] result = new string[0];

            IntPtr pReturnedString = Marshal.AllocCoTaskMem((int)MAX_BUFFER * 2);
            uint bytesReturned = GetPrivateProfileSection(section, pReturnedString, MAX_BUFFER, filePath);
            // The API returns nSize minus two when the section did not fit. A count of exactly
            // 32765 is treated as overflow, and the empty array is kept. A zero count also ends as
            // an empty array, because splitting an empty string with RemoveEmptyEntries yields
            // nothing.
            if (!(bytesReturned == MAX_BUFFER - 2) || (bytesReturned == 0))
            {
                string returnstring = Marshal.PtrToStringAuto(pReturnedString, (int)bytesReturned);
                result = returnstring.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
            }
            Marshal.FreeCoTaskMem(pReturnedString);     //释放内存空间

            return result;
        }

        /// <summary>
        /// 获取INI文件中指定Section节点下的所有key和value(In C#)
        /// </summary>
        /// <param name="sectionName">INI文件中的某个Section标记,填空null会获取整个文件所有Key的值</param>
        /// <param name="filepath">INI文件完整路径</param>
        /// <returns>返回INI文件中指定Section节点下所有的key和value</returns>
        public static Hashtable GetAllKeys_Values(string sectionName, string filepath)
        {
            Hashtable ht = new Hashtable();
            byte[] buffer = new byte[32767];
            // A zero count, from a missing or empty section, returns null rather than an empty
            // table.
            if (GetPrivateProfileSection(sectionName, buffer, buffer.Length, filepath) == 0)
                return null;

            // The whole 32767-byte buffer is decoded, so its unused tail of null bytes becomes
            // empty strings, which the next loop drops.
            string all = Encoding.Default.GetString(buffer);
            string[] tmp = all.Split(new char[1]);
            List<string> mylist = new List<string>();
            foreach (string str in tmp)
                if (!string.IsNullOrEmpty(str))
                    mylist.Add(str);
            for (int i = 0; i < mylist.Count; i++)
            {
                // Splits only at the first '=', so x=a=b maps key x to a=b. A line with no '='
                // maps to an empty value. For a repeated key, the first one read is kept.
                string[] tt = mylist[i].ToString().Split(new char[] { '=' }, 2);
                if (tt.Length == 2)
                {
                    if (!ht.ContainsKey(tt[0]))
                        ht.Add(tt[0], tt[1]);
                }
                else if (tt.Length == 1)
                {
                    if (!ht.ContainsKey(tt[0]))
                        ht.Add(tt[0], string.Empty);
                }
            }
            return ht;
        }

        #endregion

    }    
}
