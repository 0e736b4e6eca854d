/*
 * Describes one volume by its own root path and type. Its space figures come from the mounted file
 * system that contains that root, which is found once at construction.
 */
using System;
using System.IO;

namespace GARSAVO.LM.Devices
{
    /// <summary>
    /// 卷信息：卷的根目录（Windows 的 "E:\"，或媒体文件夹下以卷标命名的子文件夹）与其所在文件系统的空间。
    /// System.IO.DriveInfo 只描述挂载点（Mono 对任何文件夹都给出 "/"），所以卷自己记下根目录。
    /// </summary>
    public class VolumeInfo
    {
        private readonly string name;
        private readonly DriveType driveType;
        private readonly DriveInfo fileSystem;

        /// <param name="name">卷的根目录，以目录分隔符结尾</param>
        /// <param name="driveType">卷的类型</param>
        public VolumeInfo(string name, DriveType driveType)
        {
            this.name = name;
            this.driveType = driveType;
            // 卷所在的文件系统：列出的驱动器中根目录最长、又是卷根目录开头的那个
            fileSystem = new DriveInfo(name);
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (name.StartsWith(drive.Name, StringComparison.Ordinal) && drive.Name.Length > fileSystem.Name.Length)
                {
                    fileSystem = drive;
                }
            }
        }

        /// <summary>
        /// 卷的根目录，以目录分隔符结尾
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// 卷的根目录存在
        /// </summary>
        public bool IsReady
        {
            // Checks that the root directory exists rather than DriveInfo readiness, so it also
            // works for folder-based volumes.
            get { return Directory.Exists(name); }
        }

        public DriveType DriveType
        {
            get { return driveType; }
        }

        /// <summary>
        /// Space values are queried from the file system on every access.
        /// </summary>
        public long TotalFreeSpace
        {
            get { return fileSystem.TotalFreeSpace; }
        }

        public long AvailableFreeSpace
        {
            get { return fileSystem.AvailableFreeSpace; }
        }

        public long TotalSize
        {
            get { return fileSystem.TotalSize; }
        }
    }
}
