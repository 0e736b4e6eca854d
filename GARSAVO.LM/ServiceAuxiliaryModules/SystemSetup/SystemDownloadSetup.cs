/*
 * Gives download-location settings a static front that reads and writes SystemGeneralSetup. The
 * local save path is chosen lazily: when no path is stored, the getter scans the local drives. It
 * stores a folder on the first suitable drive and creates that folder if needed. The other two
 * properties pass straight through.
 */
using System.IO;

namespace GARSAVO.LM.ServiceAuxiliaryModules.SystemSetup
{
    /// <summary>
    /// 系统“下载设置”
    /// </summary>
    public class SystemDownloadSetup
    {
        /// <summary>
        /// 本地（盘）存储的资产下载资源保存路径
        /// </summary>
        public static string CurrentLocalResourceSavePath
        {
            get
            {
                // A null or empty stored path starts the drive search. The drive is picked in the
                // enumeration order of DriveDictionary.
                if (string.IsNullOrEmpty(SystemGeneralSetup.CurrentLocalResourceSavePath))
                {
                    foreach (GARSAVO.LM.Devices.Drive d in GARSAVO.LM.Devices.LocalDevice .LocalDeviceManager .Device.DriveDictionary .Values )
                    {
                        // The free-space limit is 100*1024*1024 = 104,857,600 bytes, and a drive
                        // needs strictly more than that.
                        if (!d.IsSystemDrive && d.DriveInfo.IsReady && d.DriveInfo.DriveType == DriveType.Fixed && d.DriveInfo.TotalFreeSpace > 100 * 1024 * 1024)//非系统盘、准备就绪、固定磁盘
                        {
                            // DriveInfo.Name ends with a backslash, so "D:\" gives
                            // "D:\GARRANIXDownLoad\".
                            SystemGeneralSetup.CurrentLocalResourceSavePath = d.DriveInfo.Name + @"GARRANIXDownLoad\";
                            // The path is stored before the folder is created, so the setting
                            // keeps the path even if CreateDirectory throws.
                            if (!Directory.Exists(d.DriveInfo.Name + @"GARRANIXDownLoad\"))
                            {
                                Directory.CreateDirectory(d.DriveInfo.Name + @"GARRANIXDownLoad\");
                            }
                            // Only the first suitable drive is used. If no drive qualifies, the
                            // stored value stays null or empty and is returned as is, so the next
                            // get searches again.
                            break;
                        }
                    }
                }
                return SystemGeneralSetup.CurrentLocalResourceSavePath;
            }
            set
            {
                // Writes straight through. Setting null or empty makes the next get run the drive
                // search again.
                SystemGeneralSetup.CurrentLocalResourceSavePath = value;
            }
        }
        /// <summary>
        /// 非本地（盘）存储资源（包括硬盘之外的存储介质）的保存路径
        /// </summary>
        public static string OtherResourceSavePath
        {
            get
            {
                return SystemGeneralSetup.OtherResourceSavePath;
            }
            set
            {
                SystemGeneralSetup.OtherResourceSavePath = value;
            }
        }
        /// <summary>
        /// 自动拷贝资源
        /// </summary>
        public static bool AutoCopy
        {
            get
            {
                return SystemGeneralSetup.AutoCopy;
            }
            set
            {
                SystemGeneralSetup.AutoCopy = value;
            }
        }

    }
}
