/*
 * Keeps the program's general settings as static properties. Each property reads or writes one key
 * of the SystemSetup section in Config\CurrentInfo.ini under the startup path, through
 * INIFileHelper. Boolean setters write bool.ToString(), which is "True" or "False", and getters
 * treat only the exact text "True" as true. SetAutoStartup adds or removes a per-user Windows Run
 * entry and then records the outcome in AutoStartup.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using GARSAVO.LM.Utilities.Helpers;
using GARSAVO.LM.SysEnvironments.LMSys;

namespace GARSAVO.LM.ServiceAuxiliaryModules.SystemSetup
{
    public class SystemGeneralSetup
    {
        public static bool AutoStartup
        {
            get
            {
                // The comparison is exact and case-sensitive, so "true", "1" or a missing key all
                // read as false.
                if ("True" == INIFileHelper.GetStringKeyValue("SystemSetup", "AutoStartup", Path.Combine(LMSysEnvironment.StartupPath, "Config\\CurrentInfo.ini")))
                {
                    return true;
                }
                return false;
            }
            set
            {
                // The concatenated path and the Path.Combine path in the getter point at the same
                // CurrentInfo.ini.
                INIFileHelper.Write("SystemSetup", "AutoStartup", value.ToString(), LMSysEnvironment.StartupPath + "\\Config\\CurrentInfo.ini");
            }
        }

        /// <summary>
        /// This property is stored under the key "IsSetup", not under its own name.
        /// </summary>
        public static bool MachineStartup
        {
            get
            {
                if ("True" == INIFileHelper.GetStringKeyValue("SystemSetup", "IsSetup", Path.Combine(LMSysEnvironment.StartupPath, "Config\\CurrentInfo.ini")))
                {
                    return true;
                }
                return false;
            }
            set
            {
                INIFileHelper.Write("SystemSetup", "IsSetup", value.ToString(), LMSysEnvironment.StartupPath + "\\Config\\CurrentInfo.ini");
            }
        }

        public static bool AutoDownload
        {
            get
            {
                if ("True" == INIFileHelper.GetStringKeyValue("SystemSetup", "AutoDownload", Path.Combine(LMSysEnvironment.StartupPath, "Config\\CurrentInfo.ini")))
                {
                    return true;
                }
                return false;
            }
            set
            {
                INIFileHelper.Write("SystemSetup", "AutoDownload", value.ToString(), LMSysEnvironment.StartupPath + "\\Config\\CurrentInfo.ini");
            }
        }

        public static bool ExitAppTip
        {
            get
            {
                if ("True" == INIFileHelper.GetStringKeyValue("SystemSetup", "ExitAppTip", Path.Combine(LMSysEnvironment.StartupPath, "Config\\CurrentInfo.ini")))
                {
                    return true;
                }
                return false;
            }
            set
            {
                INIFileHelper.Write("SystemSetup", "ExitAppTip", value.ToString(), LMSysEnvironment.StartupPath + "\\Config\\CurrentInfo.ini");
            }
        }

        public static bool ExitApp
        {
            get
            {
                if ("True" == INIFileHelper.GetStringKeyValue("SystemSetup", "ExitApp", Path.Combine(LMSysEnvironment.StartupPath, "Config\\CurrentInfo.ini")))
                {
                    return true;
                }
                return false;
            }
            set
            {
                INIFileHelper.Write("SystemSetup", "ExitApp", value.ToString(), LMSysEnvironment.StartupPath + "\\Config\\CurrentInfo.ini");
            }
        }

        public static bool AutoCopy
        {
            get
            {
                if ("True" == INIFileHelper.GetStringKeyValue("SystemSetup", "AutoCopy", Path.Combine(LMSysEnvironment.StartupPath, "Config\\CurrentInfo.ini")))
                {
                    return true;
                }
                return false;
            }
            set
            {
                INIFileHelper.Write("SystemSetup", "AutoCopy", value.ToString(), LMSysEnvironment.StartupPath + "\\Config\\CurrentInfo.ini");
            }
        }

        /// <summary>
        /// Returns the INI text as stored, with no check that the directory exists.
        /// </summary>
        public static string CurrentLocalResourceSavePath
        {
            get
            {
                return INIFileHelper.GetStringKeyValue("SystemSetup", "CurrentLocalResourceSavePath", Path.Combine(LMSysEnvironment.StartupPath, "Config\\CurrentInfo.ini"));
            }
            set
            {
                INIFileHelper.Write("SystemSetup", "CurrentLocalResourceSavePath", value.ToString(), LMSysEnvironment.StartupPath + "\\Config\\CurrentInfo.ini");
            }
        }

        /// <summary>
        /// Read and written exactly like CurrentLocalResourceSavePath, but under its own key.
        /// </summary>
        public static string OtherResourceSavePath
        {
            get
            {
                return INIFileHelper.GetStringKeyValue("SystemSetup", "OtherResourceSavePath", Path.Combine(LMSysEnvironment.StartupPath, "Config\\CurrentInfo.ini"));
            }
            set
            {
                INIFileHelper.Write("SystemSetup", "OtherResourceSavePath", value.ToString(), LMSysEnvironment.StartupPath + "\\Config\\CurrentInfo.ini");
            }
        }

        /// <summary>
        /// 设置开机自动启动
        /// </summary>
        /// <param name="autoStartup">是否开机启动</param>
        public static void SetAutoStartup(bool autoStartup)
        {
            try
            {
                // This value name is both written and deleted, so it must stay the same between
                // enabling and disabling.
                string valueName = "GARSAVOLearningManager";
                // The per-user Run key is opened writable, and made when a new user has none yet, so
                // no machine-wide rights are needed.
                RegistryKey runKey = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
                if (autoStartup)
                {
                    // The Run entry holds the executable path followed by the argument "1".
                    runKey.SetValue(valueName, Application.ExecutablePath + " 1");
                    AutoStartup = true;
                }
                else
                {
                    // DeleteValue throws when the value is absent; the inner catch lets disabling
                    // still record false when nothing was registered.
                    try
                    {
                        runKey.DeleteValue(valueName);
                    }
                    catch
                    {
                    }
                    AutoStartup = false;
                }
                Registry.CurrentUser.Close();
            }
            catch (Exception)
            {
                // Any registry failure records AutoStartup as false, even when enabling was asked
                // for, so the INI never claims a startup entry that was not written.
                AutoStartup = false;
            }
        }
    }
}
