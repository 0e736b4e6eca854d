/*
 * Holds, in static fields, one DADownloadList and one DAResourceList per USB device id, plus a
 * current device id, device and drive set by callers. The Initialize methods register a device
 * once. Most other methods act on the lists for CurrentDeviceID, so that id must match a
 * registered device before they do anything. Each of these picks a file format from the model's
 * alias through a switch, and an alias in no case does nothing. UpdateDriveInfo raises a static
 * event for other controls, and the Remove methods drop a device's entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARSAVO.LM.Devices.USBDevices;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.DownloadList;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.ResourceList;
using GARSAVO.LM.Utilities.Helpers;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.DownloadZone.Core.Copy;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.DownloadList;

namespace GARSAVO.LM.DownloadZone.Core.DownloadAssistant
{
    public class DownloadAssistantManager
    {
        #region 读写属性
        /// <summary>
        /// 当前USB设备
        /// </summary>
        public static USBDevice UsbDevice
        {
            set { usbDevice = value; }
            get { return usbDevice; }
        }

        /// <summary>
        /// 当前USB盘符
        /// </summary>
        public static USBDrive UsbDrive
        {
            set { usbDrive = value; }
            get { return usbDrive; }
        }

        /// <summary>
        /// 当前Usb设备ID
        /// </summary>
        public static string CurrentDeviceID
        {
            set
            {
                currentDeviceID = value;
            }
            get
            {
                return currentDeviceID;
            }
        }
        /// <summary>
        /// Starts empty, so every lookup by the current id misses until a caller sets it.
        /// </summary>
        private static string currentDeviceID = string.Empty;
        /// <summary>
        /// 下载列表字典
        /// </summary>
        public static Dictionary<string, DADownloadList> DADownloadLists
        {
            get
            {
                return daDownloadLists;
            }
        }


        /// <summary>
        /// 资源列表字典
        /// </summary>
        public static Dictionary<string, DAResourceList> DAResourceLists
        {
            get
            {
                return daResourceLists;
            }
        }
        /// <summary>
        /// USB设备字典
        /// </summary>
        private static Dictionary<string, DADownloadList> daDownloadLists = new Dictionary<string, DADownloadList>();
        /// <summary>
        /// USB设备资源字典
        /// </summary>
        private static Dictionary<string, DAResourceList> daResourceLists = new Dictionary<string, DAResourceList>();
        /// <summary>
        /// 当前USB设备
        /// </summary>
        private static USBDevice usbDevice = null;

        /// <summary>
        /// 当前USB盘符
        /// </summary>
        private static USBDrive usbDrive = null;

        /// <summary>  
        /// 更新磁盘容量事件
        /// </summary>  
        public static event EventHandler UpdateDriveInfoEvent;
        #endregion

        #region 事件
        /// <summary>  
        /// 更新磁盘容量事件，供其他控件调用。
        /// </summary>  
        public static void UpdateDriveInfo()
        {
            // Handlers receive a null sender and null event arguments.
            if (UpdateDriveInfoEvent != null)
            {
                UpdateDriveInfoEvent(null, null);
            }
        }
        #endregion

        #region 共有实现

        /// <summary>
        /// 首次使用时，将USB设备添加到工作列表
        /// </summary>
        /// <param name="usbDevice"></param>
        public static void InitializeDADownloadList(USBDevice usbDevice)
        {
            // A second call for the same id keeps the existing list and its cached files. The fill
            // that follows uses CurrentDeviceID, not the device passed in, so it fills nothing
            // unless CurrentDeviceID already names a registered device.
            if (!daDownloadLists.ContainsKey(usbDevice.ID))
            {
                DADownloadList da = new DADownloadList();
                da.UsbDevice = usbDevice;
                daDownloadLists.Add(da.UsbDevice.ID, da);
            }
            //向下载列表中增加资源
            AddResourceToDownloadListDataTable();
        }

        /// <summary>
        /// 首次使用时，将USB设备添加到工作列表
        /// </summary>
        /// <param name="usbDevice"></param>
        public static void InitializeDAResourceList(USBDevice usbDevice)
        {
            // Only registers the device; nothing is read from its drives here.
            if (!daResourceLists.ContainsKey(usbDevice.ID))
            {
                DAResourceList da = new DAResourceList();
                da.UsbDevice = usbDevice;
                daResourceLists.Add(da.UsbDevice.ID, da);
            }
        }
        /// <summary>
        /// 向下载列表中增加资源
        /// </summary>
        private static void AddResourceToDownloadListDataTable()
        {
            if (daDownloadLists.ContainsKey(currentDeviceID))
            {
                DADownloadList da = daDownloadLists[currentDeviceID];
                // The first group of aliases uses the V1.0 list format and the second group the
                // V2.0 format; any other alias adds nothing.
                switch (da.UsbDevice.Model.Alias)
                {
                    case "H2":
                    case "H3":
                    case "H3(1.0)":
                    case "E50":
                    case "T2000":
                    case "T2000-E":
                        //写入规则一
                        da.AddResourceToDownloadListDataTableV1_0();
                        break;
                    case "H6":
                    case "H3(2.0)":
                    case "H7":
                    case "T2000(2.0)":
                        //写入规则二
                        da.AddResourceToDownloadListDataTableV2_0();
                        break;
                }             
            }
        }

        /// <summary>
        /// 获取有待更新的字典文件版本天数
        /// </summary>
        /// <returns></returns>
        public static int GetDltUpdateDays()
        {
            // Returns 0 when the current device has no resource list, has no model, or has an
            // alias that no case lists.
            if (daResourceLists.ContainsKey(currentDeviceID))
            {
                DAResourceList da = daResourceLists[currentDeviceID];
                int days = 0;

                if (da == null || da.UsbDevice.Model == null)
                {
                    return days;
                }

                // Aliases split as in the download list switch, except that one alias has its own
                // V2.1 reader here.
                switch (da.UsbDevice.Model.Alias)
                {
                    case "H2":
                    case "H3":
                    case "H3(1.0)":
                    case "E50":
                    case "T2000":
                    case "T2000-E":
                        //写入规则一
                        days = da.UpdateDltFileDaysV1_0();
                        break;
                    case "H6":
                    case "H3(2.0)":
                    case "T2000(2.0)":
                        //写入规则二
                        days = da.UpdateDltFileDaysV2_0();
                        break;
                    case "H7":
                        //写入规则二               
                        days = da.UpdateDltFileDaysV2_1();
                        break;
                }

                return days;
            }
            return 0;
        }

        /// <summary>
        /// 更新设备资源列表
        /// </summary>
        public static void UpdateMachineResourceList()
        {
            // Requires the device in both the download and the resource dictionaries.
            if (daDownloadLists.ContainsKey(currentDeviceID) && daResourceLists.ContainsKey(currentDeviceID))
            {
                DAResourceList da = daResourceLists[currentDeviceID];

                if (da == null || da.UsbDevice.Model == null)
                {
                    return;
                }

                // Only the V1.0 aliases then copy resource-list indexes into the download list
                // files; the V2.0 and V2.1 branches update the resource list alone.
                switch (da.UsbDevice.Model.Alias)
                {
                    case "H2":
                    case "H3":
                    case "H3(1.0)":
                    case "E50":
                    case "T2000":
                    case "T2000-E":
                        //写入规则一
                        da.UpdateMachineResourceListV1_0();

                        //修正下载目录阅读中目录对应的索引，将其对应到设备资源列表的索引上
                        CorrectResourceListIndex(da);

                        break;
                    case "H6":
                    case "H3(2.0)":
                    case "T2000(2.0)":
                        //写入规则二
                        da.UpdateMachineResourceListV2_0();
                        break;
                    case "H7":
                        //写入规则二                      
                        da.UpdateMachineResourceListV2_1();
                        break;
                }

                da = null;
            }
        }
        /// <summary>
        /// 修正下载目录阅读中目录对应的索引，将其对应到设备资源列表的索引上
        /// </summary>
        private static void CorrectResourceListIndex(DAResourceList daResourceList)
        {
            // For each cached V1.0 download list file and each resource it lists, scans the
            // resource list for the entry whose string ID equals that resource's id and writes the
            // entry's Index into the file. For example, download id 42 and a resource entry with
            // ID "42" and Index 7 give WrideResourceListIndex(42, 7). The first matching entry is
            // used, and any exception ends the whole pass.
            try
            {
                // The caller has already checked that this id is in both dictionaries.
                DADownloadList daDownloadList = daDownloadLists[currentDeviceID];
                foreach (DADDownloadListFileV1_0 listFile in daDownloadList.DADDownloadListFileV1_0s.Values)
                {
                    for (int i = 0; i < listFile.DAResourceBlockV1_0.DADResourceV1_0s.Count; i++)
                    {
                        foreach (DARResourceV1_0 resource in daResourceList.DARResourceListFileV1_0.DAResourceBlockV1_0.DAResourceV1_0s)
                        {
                            if (resource.ID == listFile.DAResourceBlockV1_0.DADResourceV1_0s[i].ID.ToString())
                            {
                                // Convert.ToInt32 parses the string ID; a non-numeric value throws
                                // into the catch.
                                listFile.WrideResourceListIndex(Convert.ToInt32(resource.ID), resource.Index);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 矫正资源下载标志
        /// </summary>
        public static void CorrectDownloadFlag(string deviceID, long resourceID)
        {
            // Takes an explicit device id instead of CurrentDeviceID, and an unregistered id does
            // nothing. The alias grouping matches the download list switch, so the alias with a
            // V2.1 resource reader still uses the V2.0 flag writer.
            if (daDownloadLists.ContainsKey(deviceID))
            {
                DADownloadList da = daDownloadLists[deviceID];
                switch (da.UsbDevice.Model.Alias)
                {
                    case "H2":
                    case "H3":
                    case "H3(1.0)":
                    case "E50":
                    case "T2000":
                    case "T2000-E":
                        //写入规则一
                        da.CorrectDownloadedFlagV1_0(resourceID);
                        break;
                    case "H6":
                    case "H3(2.0)":
                    case "H7":
                    case "T2000(2.0)":
                        //写入规则二
                        da.CorrectDownloadedFlagV2_0(resourceID);
                        break;
                }
            }
        }
        /// <summary>
        /// 移除USB设备
        /// </summary>
        /// <param name="usbDevice"></param>
        public static void RemoveDADownloadList(USBDevice usbDevice)
        {
            if (daDownloadLists.ContainsKey(usbDevice.ID))
            {
                // The dialog is modal, so removal waits until the user closes it, and it appears
                // only when the device was registered. The resource list is removed separately by
                // RemoveDAResourceList.
                JCustomMessageBox.ShowDialog(usbDevice.Name + " 已断开连接(注：为了保证数据完整性，请勿在数据拷贝过程中断开USB连接！)", System.Windows.Forms.MessageBoxIcon.Exclamation);
                daDownloadLists.Remove(usbDevice.ID);
            }
        }

        /// <summary>
        /// 移除USB设备资源信息
        /// </summary>
        /// <param name="usbDevice"></param>
        public static void RemoveDAResourceList(USBDevice usbDevice)
        {
            if (daResourceLists.ContainsKey(usbDevice.ID))
            {
                daResourceLists.Remove(usbDevice.ID);
            }
        }


        /// <summary>
        /// 是否正在拷贝中
        /// </summary>
        /// <returns></returns>
        public static bool IsCopying()
        {
            return GARSAVO.LM.DownloadZone.Core.Copy.CopyManager.IsCopying;
        }
        #endregion
    }
}
