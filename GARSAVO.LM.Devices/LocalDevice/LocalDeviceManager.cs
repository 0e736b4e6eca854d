/*
 * Builds the local machine's Device lazily on first access and returns that same instance
 * afterwards, so drives attached later are not picked up.
 */
using System;
using System.IO;

namespace GARSAVO.LM.Devices.LocalDevice
{
    /// <summary>
    /// 本机设备
    /// </summary>
    public static class LocalDeviceManager
    {
        private static Device device;

        /// <summary>
        /// 本机（ID "Local"），其卷为就绪的固定磁盘，键为根目录；系统所在的卷（Linux 为 "/"）为系统盘
        /// </summary>
        public static Device Device
        {
            get
            {
                if (device == null)
                {
                    Device local = new Device("Local");
                    local.Name = Environment.MachineName;
                    // Appending a separator before GetPathRoot keeps the root's trailing
                    // separator; for example, C:\Windows\system32\ gives C:\, matching how
                    // DriveInfo.Name is written on Windows.
                    string systemRoot = Path.GetPathRoot(Environment.SystemDirectory + Path.DirectorySeparatorChar);
                    foreach (DriveInfo driveInfo in DriveInfo.GetDrives())
                    {
                        if (driveInfo.IsReady && driveInfo.DriveType == DriveType.Fixed)
                        {
                            // The volume's name ends with a separator, as "D:\" does (Mono names a mount point without one).
                            Drive drive = new Drive(local, new VolumeInfo(driveInfo.Name.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, driveInfo.DriveType), driveInfo.Name == systemRoot);
                            if (drive.IsSystemDrive)
                            {
                                local.SystemDrive = drive;
                            }
                            // The key is the unmodified DriveInfo.Name while the VolumeInfo path
                            // is normalised, so under Mono a mount point may be keyed without its
                            // trailing separator.
                            local.DriveDictionary.Add(driveInfo.Name, drive);
                        }
                    }
                    device = local;
                }
                return device;
            }
        }
    }
}
