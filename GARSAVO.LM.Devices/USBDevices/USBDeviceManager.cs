/*
 * Turns each snapshot of mounted removable volumes into devices. Update runs on USBListener's
 * monitor thread with root-to-label pairs: it drops volumes that vanished, reports devices left
 * with none, then files each new volume under a device chosen by matching its label against the
 * models' inner labels. VolumeRemoveComplete drops whole devices by root prefix and parks their
 * roots in ejectedRoots, so Update ignores those roots while they stay mounted. The shared
 * collections change only under syncRoot, and events are raised only after the lock is released.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSAVO.LM.Devices.EventArguments;
using GARSAVO.LM.Models;

namespace GARSAVO.LM.Devices.USBDevices
{
    /// <summary>
    /// USB设备管理：由 USBListener 列出的卷认出学习机（卷标对照 Models.xml innerVolumeLabels），
    /// 把一台设备的卷归到一起，报告卷的插入和设备的拔除。事件在监控线程上发生。
    /// </summary>
    public static class USBDeviceManager
    {
        /// <summary>
        /// Guards usbDevices, driveDictionary and ejectedRoots; no event handler runs while it is
        /// held.
        /// </summary>
        private static readonly object syncRoot = new object();
        private static readonly Dictionary<string, USBDevice> usbDevices = new Dictionary<string, USBDevice>();
        private static readonly DriveDictionary driveDictionary = new DriveDictionary(null);
        /// <summary>已弹出、但仍挂载的卷，在它们消失前不再当作插入</summary>
        private static readonly List<string> ejectedRoots = new List<string>();

        /// <summary>
        /// 设备的一个卷插入后发生，每个卷一次；此时卷已在设备的 DriveDictionary 中
        /// </summary>
        public static event EventHandler<DriveEvnetArgs> DriveArrival;

        /// <summary>
        /// 设备的最后一个卷拔除（或设备被弹出）后发生
        /// </summary>
        public static event EventHandler<DeviceEventArgs> DeviceRemoveComplete;

        /// <summary>
        /// 接入的USB设备，键为设备ID
        /// </summary>
        public static Dictionary<string, USBDevice> UsbDevices
        {
            get { return usbDevices; }
        }

        /// <summary>
        /// 所有USB设备的卷，键为卷的根目录
        /// </summary>
        public static DriveDictionary DriveDictionary
        {
            get { return driveDictionary; }
        }

        /// <summary>
        /// 弹出卷根目录以 volume 开头的设备（Windows 传盘符 "E" 或根目录 "E:\"）
        /// </summary>
        public static void VolumeRemoveComplete(string volume)
        {
            List<USBDevice> removed = new List<USBDevice>();
            lock (syncRoot)
            {
                foreach (Drive drive in new List<Drive>(driveDictionary.Values))
                {
                    // StartsWith lets either "E" or "E:\" match root "E:\"; the Contains check
                    // lists a device with several matching volumes only once.
                    if (drive.DriveInfo.Name.StartsWith(volume, StringComparison.Ordinal) && !removed.Contains((USBDevice)drive.Device))
                    {
                        removed.Add((USBDevice)drive.Device);
                    }
                }
                foreach (USBDevice device in removed)
                {
                    foreach (string root in device.DriveDictionary.Keys)
                    {
                        // Parked roots are neither reported as removed nor re-added by Update
                        // while they are still mounted.
                        ejectedRoots.Add(root);
                        driveDictionary.Remove(root);
                    }
                    usbDevices.Remove(device.ID);
                }
            }
            foreach (USBDevice device in removed)
            {
                OnDeviceRemoveComplete(device);
            }
        }

        /// <summary>
        /// 由挂载的卷（根目录 → 卷标）更新设备：先报告拔除的设备，再逐个加入并报告新卷
        /// </summary>
        internal static void Update(IDictionary<string, string> volumes)
        {
            List<USBDevice> removed = new List<USBDevice>();
            lock (syncRoot)
            {
                // Roots that are no longer mounted leave the eject list, so reinserting the volume
                // later reports it as a new arrival.
                ejectedRoots.RemoveAll(root => !volumes.ContainsKey(root));
                // A copy is iterated because vanished roots are removed from driveDictionary
                // inside the loop.
                foreach (Drive drive in new List<Drive>(driveDictionary.Values))
                {
                    string root = drive.DriveInfo.Name;
                    if (!volumes.ContainsKey(root))
                    {
                        driveDictionary.Remove(root);
                        drive.Device.DriveDictionary.Remove(root);
                        // A device is reported only when its last volume goes; e.g. a device with
                        // E:\ and F:\ that loses only F:\ stays listed.
                        if (drive.Device.DriveDictionary.Count == 0)
                        {
                            usbDevices.Remove(drive.DeviceID);
                            removed.Add((USBDevice)drive.Device);
                        }
                    }
                }
            }
            foreach (USBDevice device in removed)
            {
                OnDeviceRemoveComplete(device);
            }

            // 一次加入一个卷再报告，所以报告某个卷时设备的 DriveDictionary 中是它和先到的卷
            foreach (KeyValuePair<string, string> volume in volumes)
            {
                Drive drive;
                lock (syncRoot)
                {
                    // Skipping known and ejected roots also keeps AddVolume from adding a root
                    // twice, which Dictionary.Add would reject.
                    if (driveDictionary.ContainsKey(volume.Key) || ejectedRoots.Contains(volume.Key))
                    {
                        continue;
                    }
                    drive = AddVolume(volume.Key, volume.Value);
                }
                EventHandler<DriveEvnetArgs> handler = DriveArrival;
                if (handler != null)
                {
                    handler(null, new DriveEvnetArgs(drive));
                }
            }
        }

        /// <summary>
        /// 把一个卷归入其设备：学习机的ID为 "BBK_" + 型号别名，其第一个内标签的卷为本机空间（SystemDrive）；
        /// 认不出的卷自成一台设备，ID 为 "USB_" + 卷标
        /// </summary>
        private static Drive AddVolume(string root, string label)
        {
            Model model = null;
            foreach (Model candidate in ModelManager.Models.Values)
            {
                // The first model in enumeration order whose inner labels contain the label wins.
                if (candidate.InnerVolumeLabels.Contains(label))
                {
                    model = candidate;
                    break;
                }
            }
            // Volumes of one model share a device because they yield the same ID; unrecognized
            // volumes with equal labels also share one device.
            string id = model != null ? "BBK_" + model.Alias : "USB_" + label;
            USBDevice device;
            if (!usbDevices.TryGetValue(id, out device))
            {
                device = new USBDevice(id, model);
                device.Name = model != null ? model.Alias : label;
                usbDevices.Add(id, device);
            }
            // A volume is the system drive when it carries the model's first inner label or
            // matches no model; e.g. labels A then B make volume A the SystemDrive and volume B an
            // ordinary drive.
            USBDrive drive = new USBDrive(device, new VolumeInfo(root, DriveType.Removable), model == null || model.InnerVolumeLabels[0] == label);
            if (drive.IsSystemDrive)
            {
                device.SystemDrive = drive;
            }
            device.DriveDictionary.Add(root, drive);
            driveDictionary.Add(root, drive);
            return drive;
        }

        private static void OnDeviceRemoveComplete(USBDevice device)
        {
            // Copying to a local keeps an unsubscribe between the null check and the call from
            // leaving the handler null.
            EventHandler<DeviceEventArgs> handler = DeviceRemoveComplete;
            if (handler != null)
            {
                handler(null, new DeviceEventArgs(device));
            }
        }
    }
}
