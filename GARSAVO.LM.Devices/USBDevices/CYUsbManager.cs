/*
 * Volume count lookup keyed by device ID; TryGetValue keeps an unknown ID from throwing and turns
 * it into 0.
 */
namespace GARSAVO.LM.Devices.USBDevices
{
    /// <summary>
    /// 设备的卷数
    /// </summary>
    public static class CYUsbManager
    {
        /// <summary>
        /// 设备应有的卷数：学习机为其型号的内标签数（Models.xml innerVolumeLabels），其他设备为 1；未接入的设备为 0
        /// </summary>
        public static int GetDevicesCount(string deviceID)
        {
            USBDevice device;
            if (!USBDeviceManager.UsbDevices.TryGetValue(deviceID, out device))
            {
                return 0;
            }
            // For example, a model with two inner labels gives 2.
            return device.Model != null ? device.Model.InnerVolumeLabels.Count : 1;
        }
    }
}
