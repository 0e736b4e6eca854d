/*
 * Event data that carries a single Device, fixed when the arguments are created.
 */
using System;

namespace GARSAVO.LM.Devices.EventArguments
{
    /// <summary>
    /// 设备事件参数
    /// </summary>
    public class DeviceEventArgs : EventArgs
    {
        private readonly Device device;

        public DeviceEventArgs(Device device)
        {
            this.device = device;
        }

        public Device Device
        {
            get { return device; }
        }
    }
}
