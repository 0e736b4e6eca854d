/*
 * Starts an upload of machine information when a USB device is attached. Only devices of type
 * UDisk go on. The model alias picks the uploader class, which is built with the current model ID
 * and the device's drive name. Its UploadModelInfo then runs on a new thread, so the caller does
 * not wait for the upload.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GARSAVO.LM.Devices;
using GARSAVO.LM.Devices.USBDevices;
using GARSAVO.LM.ServiceAuxiliaryModules.UploadMachineInfomation;
using GARSAVO.LM.SysEnvironments.LMSys;

namespace GARSAVO.LM.UploadMachineInfomation
{
    public class GARSAVOUpLoadConsumer
    {
        /// <summary>
        /// 实例化上传厂商
        /// </summary>
        public static void UpLoadMachineInfo(USBDevice usbDevice)
        {
            // A SystemException, such as one from a null device, drive or model, ends the call
            // silently.
            try
            {
                if (usbDevice.DeviceType != DeviceType.UDisk)
                    return;

                GARSAVOUpLoadMachine modelUtil = null;
                string driveName = usbDevice.SystemDrive.DriveInfo.Name;
                int deviceManufacturesID = LMSysEnvironment.CurrentModelID;

                // Aliases other than E50, H6 and H7 leave modelUtil null, and nothing is uploaded.
                switch (usbDevice.Model.Alias)
                {
                    case "E50":
                        modelUtil = new GARSAVOUpLoadMachineE50(deviceManufacturesID, driveName);
                        break;
                    case "H6":
                        modelUtil = new GARSAVOUpLoadMachineH600(deviceManufacturesID, driveName);
                        break;
                    case "H7":
                        modelUtil = new GARSAVOUpLoadMachineH700(deviceManufacturesID, driveName);
                        break;
                }

                if (modelUtil != null)
                    new Thread(new ThreadStart(modelUtil.UploadModelInfo)).Start();
            }
            catch (SystemException) { }
            return;
        }
    }
}
