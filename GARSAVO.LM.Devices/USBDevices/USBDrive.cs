/*
 * Concrete volume type for USB devices that only forwards its constructor arguments to Drive.
 */
namespace GARSAVO.LM.Devices.USBDevices
{
    /// <summary>
    /// USB设备的一个卷
    /// </summary>
    public class USBDrive : Drive
    {
        public USBDrive(USBDevice device, VolumeInfo driveInfo, bool isSystemDrive)
            : base(device, driveInfo, isSystemDrive)
        {
        }
    }
}
