/*
 * Keeps a DataTable of resources already copied to a connected USB device, and lets the UI add,
 * list and delete them. LoadDeviceResource builds one CopiedResourceConfig per drive of UsbDevice,
 * loads it and copies its resources into the table. AddCopyResource adds rows for new copies from
 * LocalCache.ResourceCache, running the add on the thread of the shared JTable. Deletions go from
 * grid rows through GetSelectedRows into MultiSelectDelete, which resets the cached state and
 * removes the resource from every drive config and from the table. GetCopyDriveName picks a drive
 * with enough free space, so UsbDevice must be set before loading or choosing a drive, and
 * JtblResourceInfo before AddCopyResource.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

using GARSAVO.LM.Controls.CustomControls.ZTable;
using JTableCells = GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using GARSAVO.LM.Controls.UserControls.ZWaiting;
using GARSAVO.LM.Data.DataStructures;
using GARSAVO.LM.Devices;
using GARSAVO.LM.Downloads;
using GARSAVO.LM.LocalDataProviders;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.ServiceAuxiliaryModules.Utilities;
using GARSAVO.LM.Devices.USBDevices;

namespace GARSAVO.LM.DownloadZone.Core.Copy
{
    public class DeviceResourceManager
    {
        /// <summary>
        /// Static, so every instance shares one grid; AddCopyResource uses it only to Invoke on its
        /// UI thread, and if it is unset the resulting exception is swallowed there and no row is
        /// added.
        /// </summary>
        private static JTable jtblResourceInfo =  null;    
        private USBDevice usbDevice = null;
        /// <summary>
        /// Rows are keyed by _ID, so Rows.Contains and Rows.Find look resources up by ID, and a
        /// resource has at most one row even when several drives hold it.
        /// </summary>
        private DataTable deviceResourceDataTable = new DataTable();
        private CopyResource copyResource = null;
        private int[] copyPriorities = new int[2];
        private int copyResourceCount = 0;
        private int copiedResourceCount = 0;
        private int copyingResourceCount = 0;
        private int copyErrorResourceCount = 0;
        /// <summary>
        /// Keyed by drive name from UsbDevice.DriveDictionary; an entry's presence marks that drive
        /// as already loaded, which LoadDeviceResource relies on to skip it.
        /// </summary>
        private Dictionary<string, CopiedResourceConfig> copiedResourcesConfigs = new Dictionary<string, CopiedResourceConfig>();        

        private delegate void customAction();

        public DeviceResourceManager()
        {
            deviceResourceDataTable.TableName = "DeviceResource";      
            deviceResourceDataTable.Columns.Add("_ID", typeof(int));
            // The primary key must exist before rows are added for Contains and Find to work;
            // _Check is not filled anywhere in this class and stays DBNull.
            deviceResourceDataTable.PrimaryKey = new DataColumn[] { deviceResourceDataTable.Columns["_ID"] };
            deviceResourceDataTable.Columns.Add("_Name", typeof(string));
            deviceResourceDataTable.Columns.Add("_Check", typeof(string));
            deviceResourceDataTable.Columns.Add("_Size", typeof(long));
            deviceResourceDataTable.Columns.Add("_State", typeof(string));
            deviceResourceDataTable.Columns.Add("_DownloadTime", typeof(string));
            deviceResourceDataTable.Columns.Add("_Priority", typeof(int));
            deviceResourceDataTable.Columns.Add("_MachinePath", typeof(string));
            deviceResourceDataTable.Columns.Add("_DevicePath", typeof(string));
        }

        public JTable JtblResourceInfo
        {
            get
            {
                return jtblResourceInfo;
            }
            set
            {
                jtblResourceInfo = value;
            }
        }

        public USBDevice UsbDevice
        {
            get
            {
                return usbDevice;
            }
            set
            {
                usbDevice = value;
            }
        }

        public DataTable DeviceResourceDataTable
        {
            get
            {
                return deviceResourceDataTable;
            }
            set
            {
                deviceResourceDataTable = value;
            }
        }

        public Dictionary<string, CopiedResourceConfig> CopiedResourcesConfigs
        {
            get
            {
                return copiedResourcesConfigs;
            }
            set
            {
                copiedResourcesConfigs = value;
            }
        }

        public CopyResource CopyResource
        {
            get
            {
                return copyResource;
            }
        }
        
        public int[] CopyPriorities
        {
            get
            {
                return copyPriorities;
            }
        }

        public int CopyResourceCount
        {
            get
            {
                return copyResourceCount;
            }
            set
            {
                copyResourceCount = value;
            }
        }

        public int CopiedResourceCount
        {
            get
            {
                return copiedResourceCount;
            }
            set
            {
                copiedResourceCount = value;
            }
        }

        public int CopyingResourceCount
        {
            get
            {
                return copyingResourceCount;
            }
            set
            {
                copyingResourceCount = value;
            }
        }

        public int CopyErrorResourceCount
        {
            get
            {
                return copyErrorResourceCount;
            }
            set
            {
                copyErrorResourceCount = value;
            }
        }

        private static object lockObj = new object();

        /// <summary>
        /// Only drives not yet in copiedResourcesConfigs are loaded, so calling this again after a
        /// new drive appears adds just that drive's resources; a drive that already has a config is
        /// not reloaded even if its files changed.
        /// </summary>
        public void LoadDeviceResource()
        {
            foreach (string driveName in usbDevice.DriveDictionary.Keys)
            {
                if (!copiedResourcesConfigs.ContainsKey(driveName))
                {
                    // The config is stored before Load and AddDeviceResource because
                    // AddDeviceResource reads it back from the dictionary by drive name.
                    copiedResourcesConfigs.Add(driveName, new CopiedResourceConfig(usbDevice.DriveDictionary[driveName]));
                    copiedResourcesConfigs[driveName].Load();
                    AddDeviceResource(driveName, usbDevice.DriveDictionary[driveName].IsSystemDrive);
                }
            }
        }

        /// <summary>
        /// Copies each resource of the drive's config into the table unless its ID already has a
        /// row, so for a resource found on two drives the first drive loaded decides the row.
        /// _State gets one of two fixed texts depending on whether the drive is the system drive.
        /// </summary>
        private void AddDeviceResource(string driveName, bool isSystemDrive)
        {
            DataRow drDeviceResource = null;
            foreach (DeviceResource deviceResource in copiedResourcesConfigs[driveName].DriveResources.Values)
            {
                if (!deviceResourceDataTable.Rows.Contains(deviceResource.ID))
                {
                    drDeviceResource = deviceResourceDataTable.NewRow();
                    drDeviceResource["_ID"] = deviceResource.ID;
                    drDeviceResource["_Name"] = deviceResource.Name;
                    drDeviceResource["_Size"] = deviceResource.Size;
                    drDeviceResource["_DownloadTime"] = deviceResource.DownloadTime;
                    if (isSystemDrive)
                    {
                        drDeviceResource["_State"] = "机器资料";
                    }
                    else
                    {
                        drDeviceResource["_State"] = "扩展卡资料";
                    }
                    drDeviceResource["_MachinePath"] = deviceResource.MachineRPath;
                    drDeviceResource["_DevicePath"] = driveName;
                    deviceResourceDataTable.Rows.Add(drDeviceResource);
                }
            }
        }

        /// <summary>
        /// Every drive config is asked to delete the resource and is saved, because the resource
        /// may sit on any drive. The table row is removed on the first pass; later passes get null
        /// from Find and skip it. isDeleteMachineFile is passed unchanged to each
        /// DeleteResourceElement.
        /// </summary>
        public void DeleteDeviceResource(long resourceID, bool isDeleteMachineFile)
        {
            DataRow dr = null;
            foreach (CopiedResourceConfig copiedSource in copiedResourcesConfigs.Values)
            {
                copiedSource.DeleteResourceElement(resourceID,isDeleteMachineFile);
                dr = deviceResourceDataTable.Rows.Find(resourceID);
                if (dr != null)
                {
                    deviceResourceDataTable.Rows.Remove(dr);
                }
                copiedSource.Save();
            }
        }

        /// <summary>
        /// Adds a row for a resource just copied to the device, taking name, finish time and size
        /// from LocalCache.ResourceCache. Nothing happens if the ID already has a row or is missing
        /// from the cache. A true deviceId gives the same _State text that AddDeviceResource uses
        /// for system drives.
        /// </summary>
        public void AddCopyResource(DataRow rDataRow, bool deviceId, string devicePath, string machinePath)
        {
            long resourceId = rDataRow.GetResourceID();
            if (!deviceResourceDataTable.Rows.Contains(resourceId))
            {
                DataRow dr = LocalCache.ResourceCache.Rows.Find(resourceId);
                if (dr == null) return;
                DataRow drDeviceResource = null;
                try
                {
                    drDeviceResource = deviceResourceDataTable.NewRow();

                    drDeviceResource["_ID"] = dr["_ID"];
                    drDeviceResource["_Name"] = dr["_Name"];
                    drDeviceResource["_DownloadTime"] = dr["_FinishedTime"];
                    // An empty finish time, including DBNull whose ToString is empty, is replaced
                    // by the current local time as text.
                    if (drDeviceResource["_DownloadTime"].ToString() == "")
                    {
                        drDeviceResource["_DownloadTime"] = DateTime.Now.ToString();
                    }
                    if (deviceId)
                    {
                        drDeviceResource["_State"] = "机器资料";
                    }
                    else
                    {
                        drDeviceResource["_State"] = "扩展卡资料";
                    }
                    drDeviceResource["_MachinePath"] = machinePath;
                    drDeviceResource["_DevicePath"] = devicePath;

                    // Size is set in its own try so a missing or unconvertible _FileSize leaves
                    // _Size null instead of losing the whole row.
                    try
                    {
                        drDeviceResource["_Size"] = dr["_FileSize"];
                    }
                    catch { }
                    // Rows.Add runs through Invoke on the shared grid's UI thread; any failure
                    // here, including an unset grid, is swallowed by the outer catch and no row is
                    // added.
                    jtblResourceInfo.Invoke((customAction)delegate
                    {
                        deviceResourceDataTable.Rows.Add(drDeviceResource);
                    });
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException when driveId is not a key of the device's drive dictionary.
        /// </summary>
        public bool IsSystemDrive(string driveId)
        {
            return usbDevice.DriveDictionary[driveId].IsSystemDrive;
        }

        /// <summary>
        /// Returns the root name of a drive with room for resourceSize plus a 1 MiB margin, or an
        /// empty string after a warning when none fits or the device cannot be read. When the
        /// product alias equals the fixed alias text, the system drive is tried first and the other
        /// drives after; for every other device the non-system drives are tried first and the
        /// system drive last.
        /// </summary>
        public string GetCopyDriveName(long resourceSize)
        {
            try
            {
                string drive = string.Empty;
                // Example: a 5,000,000-byte resource becomes 6,048,576, and a drive qualifies only
                // with strictly more free space than that.
                resourceSize += 1024 * 1024;

                CopyPriorityDriveType copyPriorityDriveType = CopyPriorityDriveType.Null;
                if (usbDevice.Model.Produce.Alias == "点读机")
                {
                    copyPriorityDriveType = CopyPriorityDriveType.SystemDrive;
                }
                else
                {
                    copyPriorityDriveType = CopyPriorityDriveType.TFDrive;
                }

                switch (copyPriorityDriveType)
                {
                    case CopyPriorityDriveType.SystemDrive:
                        if (resourceSize < usbDevice.SystemDrive.DriveInfo.TotalFreeSpace)
                        {
                            drive = usbDevice.SystemDrive.DriveInfo.Name;
                        }
                        else
                        {
                            // The loop does not break, so when several non-system drives fit, the
                            // last one in dictionary order is returned.
                            foreach (Drive otherDrive in usbDevice.DriveDictionary.Values)
                            {
                                if (!otherDrive.IsSystemDrive)
                                {
                                    if (resourceSize < otherDrive.DriveInfo.TotalFreeSpace)
                                    {
                                        drive = otherDrive.DriveInfo.Name;
                                    }
                                }
                            }
                        }
                        if (string.IsNullOrEmpty(drive))
                        {
                            JCustomMessageBox.ShowDialog("小机空间不足！", MessageBoxIcon.Warning);
                            return string.Empty;
                        }
                        else
                        {
                            return drive;
                        }                        
                    case CopyPriorityDriveType.TFDrive:                        
                        foreach (Drive otherDrive in usbDevice.DriveDictionary.Values)
                        {
                            if (!otherDrive.IsSystemDrive)
                            {
                                if (resourceSize < otherDrive.DriveInfo.TotalFreeSpace)
                                {
                                    drive = otherDrive.DriveInfo.Name;
                                }
                            }
                        }
                        
                        // Empty here only when no non-system drive fit; the system drive is then
                        // the fallback before the warning.
                        if (string.IsNullOrEmpty(drive))
                        {
                            if (resourceSize < usbDevice.SystemDrive.DriveInfo.TotalFreeSpace)
                            {
                                drive = usbDevice.SystemDrive.DriveInfo.Name;
                            }
                            else
                            {
                                JCustomMessageBox.ShowDialog("小机空间不足！", MessageBoxIcon.Warning);
                                return string.Empty;
                            }
                        }
                        else
                        {
                            return drive;
                        }
                        break;
                }
                // Reached from the TFDrive case after the system drive was chosen as the fallback.
                return drive;
            }
            catch (Exception)
            {
                // Any exception while reading the model or drives shows a connection warning and
                // returns the same empty string as a full device, so callers cannot tell the two
                // apart.
                JCustomMessageBox.ShowDialog("未能读取到机器路径，请检查机器是否连接正确！", MessageBoxIcon.Warning);
                return string.Empty;
            }
        }

        /// <summary>
        /// 对垒下载资料区进行多个删除
        /// </summary>
        public void MultiSelectDelete(JTable jtblResourceInfo)
        {
            // Nothing is deleted when the table is empty or the user does not confirm;
            // AdditionalOption1, read after the dialog closes, decides whether machine files are
            // deleted as well. Exceptions are swallowed.
            try
            {
                if (!CheckDelete())
                {
                    return;
                }
                List<DataRow> dataRows = GetSelectedRows(jtblResourceInfo);
                if (JCustomMessageBox.ShowDeleteResourceDialog() == DialogResult.OK)
                {
                    // DoEvents processes pending window messages so the form can redraw after the
                    // dialog closes, before deletion occupies this thread under the waiting
                    // indicator.
                    Application.DoEvents();
                    WaitingHelper.Start("正在删除", jtblResourceInfo.FindForm());
                    if (JCustomMessageBox.AdditionalOption1)
                    {
                        MultiSelectDelete(dataRows, true);
                    }
                    else
                    {
                        MultiSelectDelete(dataRows, false);
                    }
                    WaitingHelper.End();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 对垒下载资料区进行多个删除
        /// </summary>
        public void MultiSelectDelete(List<DataRow> dataRows, bool isDeleteMachineFile)
        {
            try
            {
                // The empty-table check also guards callers that use this overload directly.
                if (!CheckDelete())
                {
                    return;
                }
                // For each row the cached state is reset first, then the resource is removed from
                // every drive config and from the table; an exception silently stops the remaining
                // rows.
                foreach (DataRow dr in dataRows)
                {
                    CustomConvert.ToUInt(dr["_State"]);
                    long resourceID = dr.GetResourceID();
                    SetDeviceResourceDeleteState(resourceID);
                    DeleteDeviceResource(resourceID, isDeleteMachineFile);
                }
            }
            catch (Exception)
            {
            }
        }

        private bool CheckDelete()
        {
            if (DeviceResourceDataTable.Rows.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gathers rows from two sources: grid rows whose second cell holds the text 1, then the
        /// grid's selected rows walked last to first. Each is mapped by resource ID to this class's
        /// table row and duplicates are skipped; an ID without a row contributes one null entry.
        /// </summary>
        public List<DataRow> GetSelectedRows(JTable jTable)
        {
            List<DataRow> alDataRow = new List<DataRow>();
            for (int i = 0; i < jTable.Rows.Count; i++)
            {
                if (jTable.Rows[i].Cells[1].Value != null && jTable.Rows[i].Cells[1].Value.ToString() == "1")
                {
                    long resourceID =  jTable.Rows[i].GetResourceID();
                    DataRow dr = deviceResourceDataTable.Rows.Find(resourceID);
                    if (!alDataRow.Contains(dr))
                    {
                        alDataRow.Add(dr);
                    }
                }
            }
            DataGridViewSelectedRowCollection dgvsrc = jTable.SelectedRows;
            for (int i = dgvsrc.Count-1; i >=0 ; i--)
            {
                long resourceID = dgvsrc[i].GetResourceID();
                DataRow dr = deviceResourceDataTable.Rows.Find(resourceID);
                if (!alDataRow.Contains(dr))
                {
                    alDataRow.Add(dr);
                }
            }
            return alDataRow;
        }

        /// <summary>
        /// 设置状态为删除
        /// </summary>
        private void SetDeviceResourceDeleteState(long resourceID)
        {
            string stateColumnName = "_State";
            DataRow drResource = null;
            // The row lives in the shared LocalCache.ResourceCache, so the change is seen by every
            // user of that cache; an ID missing from it is ignored.
            drResource = LocalCache.ResourceCache.Rows.Find(resourceID);

            // Only a resource whose cached state converts to 10 is moved back to Downloaded; other
            // states are left as they are.
            if (drResource != null && CustomConvert.ToUInt(drResource[stateColumnName]) == 10u)
            {
                drResource[stateColumnName] = JTableCells.ResourceState.Downloaded;
            }
        }
    }
}
