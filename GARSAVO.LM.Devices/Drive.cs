/*
 * Holds one volume of a device together with its owner and whether it counts as the system drive.
 * These three are fixed at construction, while two settable size properties hold values cached for
 * copying.
 */
namespace GARSAVO.LM.Devices
{
    /// <summary>
    /// 设备的一个卷（盘符）
    /// </summary>
    public class Drive
    {
        private readonly Device device;
        /// <summary>
        /// LocalDeviceManager builds this VolumeInfo with a root path that ends in the directory
        /// separator.
        /// </summary>
        private readonly VolumeInfo driveInfo;
        private readonly bool isSystemDrive;

        public Drive(Device device, VolumeInfo driveInfo, bool isSystemDrive)
        {
            this.device = device;
            this.driveInfo = driveInfo;
            this.isSystemDrive = isSystemDrive;
        }

        /// <summary>
        /// 所属设备
        /// </summary>
        public Device Device
        {
            get { return device; }
        }

        /// <summary>
        /// 所属设备的ID
        /// </summary>
        public string DeviceID
        {
            // Reads through the owning device, so a Drive built with a null device throws
            // NullReferenceException here.
            get { return device.ID; }
        }

        /// <summary>
        /// 卷信息，Name 为卷的根目录
        /// </summary>
        public VolumeInfo DriveInfo
        {
            get { return driveInfo; }
        }

        /// <summary>
        /// 学习机：本机空间（非扩展卡）；本机：系统盘
        /// </summary>
        public bool IsSystemDrive
        {
            get { return isSystemDrive; }
        }

        /// <summary>
        /// 复制时缓存的可用空间
        /// </summary>
        public long DriveInfoAvailableFreeSpace { get; set; }

        /// <summary>
        /// 复制时缓存的总空间
        /// </summary>
        public long DriveIinfoTotalSize { get; set; }
    }
}
