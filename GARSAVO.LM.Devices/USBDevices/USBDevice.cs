/*
 * A Device subclass that adds an optional model fixed at construction; whether that model is null
 * decides the DeviceType reported.
 */
using GARSAVO.LM.Models;

namespace GARSAVO.LM.Devices.USBDevices
{
    /// <summary>
    /// USB设备：一台学习机（由卷标认出型号）或一个未知的移动卷
    /// </summary>
    public class USBDevice : Device
    {
        private readonly Model model;

        public USBDevice(string id, Model model)
            : base(id)
        {
            this.model = model;
        }

        /// <summary>
        /// 学习机型号（Models.xml）；认不出的设备为 null
        /// </summary>
        public Model Model
        {
            get { return model; }
        }

        /// <summary>
        /// 学习机以U盘方式挂载，其文件直接从卷上读取，所以是 UDisk；其他设备按 ID 判断
        /// </summary>
        public new DeviceType DeviceType
        {
            // new hides rather than overrides, so code holding the object as a Device reads the
            // base DeviceType, not UDisk.
            get { return model != null ? DeviceType.UDisk : base.DeviceType; }
        }
    }
}
