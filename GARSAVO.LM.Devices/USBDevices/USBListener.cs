/*
 * Polls for mounted removable volumes and hands each snapshot to USBDeviceManager.Update, about
 * once a second on a single background thread. Monitor reads the media-folder setting once, when
 * the thread is created. GetVolumes then either lists ready removable drives or lists the
 * subfolders of that folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Utilities.Helpers;

namespace GARSAVO.LM.Devices.USBDevices
{
    /// <summary>
    /// USB监控：每秒列出挂载的移动卷并交给 USBDeviceManager。
    /// Config\CurrentInfo.ini [Devices] MediaFolder 指定一个文件夹时，它的每个子文件夹是一个挂载的卷，
    /// 子文件夹名为卷标（Linux 挂载移动介质的方式）；为空时取本机就绪的移动驱动器（Windows）。
    /// </summary>
    public static class USBListener
    {
        private static readonly object syncRoot = new object();
        private static Thread thread;

        /// <summary>
        /// 开始监控；已在监控时不做任何事
        /// </summary>
        public static void Monitor()
        {
            // The lock and the null check make repeated or concurrent calls start at most one
            // thread.
            lock (syncRoot)
            {
                if (thread != null)
                {
                    return;
                }
                string mediaFolder = INIFileHelper.GetStringKeyValue("Devices", "MediaFolder", Path.Combine(LMSysEnvironment.StartupPath, "Config\\CurrentInfo.ini"));
                thread = new Thread(delegate()
                {
                    while (true)
                    {
                        try
                        {
                            // An exception from listing or updating is logged and polling
                            // continues; as a background thread it does not keep the process
                            // alive.
                            USBDeviceManager.Update(GetVolumes(mediaFolder));
                        }
                        catch (Exception ex)
                        {
                            LMSysEnvironment.logger.Error(ex);
                        }
                        Thread.Sleep(1000);
                    }
                });
                thread.IsBackground = true;
                thread.Name = "USBListener";
                thread.Start();
            }
        }

        /// <summary>
        /// 挂载的移动卷：根目录（以分隔符结尾）→ 卷标
        /// </summary>
        private static SortedDictionary<string, string> GetVolumes(string mediaFolder)
        {
            // Ordinal sorting fixes the order in which Update reports new volumes. A missing
            // folder yields an empty map, which makes Update remove every device.
            SortedDictionary<string, string> volumes = new SortedDictionary<string, string>(StringComparer.Ordinal);
            if (string.IsNullOrEmpty(mediaFolder))
            {
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    if (drive.DriveType == DriveType.Removable && drive.IsReady)
                    {
                        volumes[drive.Name] = drive.VolumeLabel;
                    }
                }
            }
            else if (Directory.Exists(mediaFolder))
            {
                foreach (string folder in Directory.GetDirectories(Path.GetFullPath(mediaFolder)))
                {
                    // E.g. media folder /media/usb with subfolder DISK gives root /media/usb/DISK/
                    // with label DISK.
                    volumes[folder + Path.DirectorySeparatorChar] = Path.GetFileName(folder);
                }
            }
            return volumes;
        }
    }
}
