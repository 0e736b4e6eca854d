/*
 * Registry helpers that open a nested key path for writing, set several values at once, check for
 * or delete a subkey by exact name, and read a few fixed locations. rrr chains
 * GetRegistryKeyByNames and SetRegistryKeyNameValues to write two values under a current-user key
 * path. Subkey lookups compare names with case-sensitive string equality, so a name that differs
 * only in case counts as absent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GARSAVO.LM.Utilities.Helpers
{
    public class RegeditHelper
    {
        public void rrr()
        {
            try
            {
                //创建菜单结点
                string[] nodeName = { "Software", "Microsoft", "Internet Explorer", "MenuExt" };
                // The key path is opened, not created. If any level is missing,
                // GetRegistryKeyByNames yields null, SetValue then fails inside
                // SetRegistryKeyNameValues, and nothing is written.
                RegistryKey registryKey = this.GetRegistryKeyByNames(Registry.CurrentUser, nodeName);
                //添加值
                Dictionary<string, object> dicNameValue = new Dictionary<string, object>();
                // The empty name sets the key's default value to the path of geturl.html in the
                // application's base directory. The int is stored as a DWORD.
                dicNameValue.Add("", AppDomain.CurrentDomain.BaseDirectory + "geturl.html");
                dicNameValue.Add("Contexts", 34);
                this.SetRegistryKeyNameValues(registryKey, dicNameValue);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 根据多级子Key名称获取子Key对应的RegistryKey。
        /// </summary>
        /// <param name="rootRegistryKey"></param>
        /// <param name="keyNames"></param>
        /// <returns></returns>
        public RegistryKey GetRegistryKeyByNames(RegistryKey rootRegistryKey, string[] keyNames)
        {
            RegistryKey retRegistryKey = rootRegistryKey;
            try
            {
                for (int i = 0; i < keyNames.Length; i++)
                {
                    // Each level is opened writable from the previous one. OpenSubKey returns null
                    // for a missing name, and the next call on null throws, which the catch turns
                    // into null. A missing last level also comes back as null.
                    retRegistryKey = retRegistryKey.OpenSubKey(keyNames[i], true);
                }

                return retRegistryKey;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 设置RegistryKey的值
        /// </summary>
        /// <param name="registryKey"></param>
        /// <param name="dicNameValue"></param>
        /// <returns></returns>
        public bool SetRegistryKeyNameValues(RegistryKey registryKey, Dictionary<string, object> dicNameValue)
        {
            try
            {
                // Values are written in dictionary order. The first failure returns false and
                // leaves the earlier values already set.
                foreach (string key in dicNameValue.Keys)
                {
                    registryKey.SetValue(key, dicNameValue[key]);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 删除某个子Key以及它的下属子Key。
        /// </summary>
        /// <param name="parentRegistryKey"></param>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public bool DeleteSubRegistryKeyByName(RegistryKey parentRegistryKey, string keyName)
        {
            try
            {
                string[] subKeyNames = parentRegistryKey.GetSubKeyNames();

                foreach (string subKeyName in subKeyNames)
                {
                    // Returns true both when the name is absent and when it is deleted. It returns
                    // false only when listing or deleting throws.
                    if (keyName == subKeyName)
                    {
                        parentRegistryKey.DeleteSubKeyTree(keyName);
                        break;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 看某一个子Key是否存在
        /// </summary>
        /// <param name="parentRegistryKey"></param>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public bool ExistSubRegistryKeyByName(RegistryKey parentRegistryKey, string keyName)
        {
            try
            {
                string[] subKeyNames = parentRegistryKey.GetSubKeyNames();
                foreach (string subKeyName in subKeyNames)
                {
                    if (keyName == subKeyName)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return false;
        }

        /// <summary>
        /// 获取主程序位置
        /// </summary>
        /// <returns></returns>
        public static string GetApplicationExecutablePath()
        {
            string retStr = string.Empty;

            try
            {
                // A missing key makes OpenSubKey return null and the next call throw, so the
                // method yields an empty string.
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\BBKEDUSoftApp.exe");
                retStr = registryKey.GetValue("").ToString();
            }
            catch
            {
            }

            return retStr;
        }

        /// <summary>
        /// 验证CLSID下是否存在名称包含指定字符串的注册表项.
        /// </summary>
        /// <returns></returns>
        public static bool ExistCLSID(string keyName)
        {
            RegistryKey currentHKCU = Registry.ClassesRoot;
            RegistryKey currentHKCULM = currentHKCU.OpenSubKey("CLSID");
            // Any subkey whose name contains keyName as a substring counts, so a short fragment
            // can match many entries. Nothing here catches, so a registry error reaches the
            // caller.
            string[] ss = currentHKCULM.GetSubKeyNames();
            foreach (string s in ss)
            {
                if (s.Contains(keyName))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
