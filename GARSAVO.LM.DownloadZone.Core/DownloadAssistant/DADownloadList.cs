/*
 * Gathers, for one USB device, the resources named in each drive's download list file into a
 * DataTable keyed by resource id, with a name and a downloaded flag per row. The file's folder
 * comes from an INI file keyed by the model alias. The V1.0 and V2.0 formats have parallel add and
 * correct methods, each caching its parsed files in a dictionary keyed by drive name. The correct
 * methods set a row's flag and write it back into every cached file of their format. UsbDevice
 * must be set before any instance method runs, and errors are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using GARSAVO.LM.Devices.USBDevices;
using GARSAVO.LM.Devices;
using System.IO;
using GARSAVO.LM.Utilities.Helpers;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.ResourceList;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.DownloadList;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.DownloadList;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList;
using GARSAVO.LM.Models;

namespace GARSAVO.LM.DownloadZone.Core.DownloadAssistant
{
    public class DADownloadList
    {
        #region 字段及属性

        private USBDevice usbDevice;

        /// <summary>
        /// USB设备
        /// </summary>
        public USBDevice UsbDevice
        {
            // Must be set before any instance method runs, since each one reads its Model and
            // DriveDictionary.
            get { return usbDevice; }
            set { usbDevice = value; }
        }

        /// <summary>
        /// V1.0下载列表文件字典(KEY为盘符)
        /// </summary>
        private Dictionary<string, DADDownloadListFileV1_0> dadDownloadListFileV1_0s = new Dictionary<string, DADDownloadListFileV1_0>();

        /// <summary>
        /// V1.0下载列表文件字典(KEY为盘符)
        /// </summary>
        public Dictionary<string, DADDownloadListFileV1_0> DADDownloadListFileV1_0s
        {
            get { return dadDownloadListFileV1_0s; }
        }

        /// <summary>
        /// V2.0下载列表文件字典(KEY为盘符)
        /// </summary>
        private Dictionary<string, DADDownloadListFileV2_0> daDownloadListFileV2_0s = new Dictionary<string, DADDownloadListFileV2_0>();

        /// <summary>
        /// 下载列表表格
        /// </summary>
        private DataTable downloadListDataTable = new DataTable();

        /// <summary>
        /// 下载列表表格
        /// </summary>
        public DataTable DownloadListDataTable
        {
            get { return downloadListDataTable; }
        }
        #endregion

        #region 共有实现
        /// <summary>
        /// 构造函数
        /// </summary>
        public DADownloadList()
        {
            // Making _ID the primary key lets Rows.Contains and Rows.Find look rows up by resource
            // id, and makes adding a second row with the same id throw.
            downloadListDataTable.Columns.Add("_ID");
            downloadListDataTable.PrimaryKey = new DataColumn[] { downloadListDataTable.Columns["_ID"] };
            downloadListDataTable.Columns.Add("_Name");
            downloadListDataTable.Columns.Add("_Downloaded");
        }

        /// <summary>
        /// 向下载列表中增加资源
        /// </summary>
        public void AddResourceToDownloadListDataTableV1_0()
        {
            try
            {
                // Without a model there is no alias for the file path and no name to check, so
                // nothing is read.
                if (usbDevice.Model == null)
                {
                    return;
                }
                // Drive names are the keys of both the device's drive dictionary and the cached
                // file dictionary.
                foreach (string driverName in usbDevice.DriveDictionary.Keys)
                {
                    // A drive whose list file has been taken once is never read again, so later
                    // changes in its file are not picked up.
                    if (!dadDownloadListFileV1_0s.ContainsKey(driverName))
                    {
                        //设定下载列表文件的全路径
                        string downloadListFilePath = GetDonwloadListFilePath(driverName);
                        if (File.Exists(downloadListFilePath))
                        {
                            // A file from another model is dropped again after the model check, so
                            // CorrectDownloadedFlagV1_0 writes no flags into it.
                            dadDownloadListFileV1_0s.Add(driverName, new DADDownloadListFileV1_0(downloadListFilePath));
                            dadDownloadListFileV1_0s[driverName].Read();
                            // V1.0 headers are matched against the model's Name, while the V2.0
                            // path below compares its Alias.
                            if (dadDownloadListFileV1_0s[driverName].DAFileHeaderV1_0.ModelName != usbDevice.Model.Name)
                            {
                                dadDownloadListFileV1_0s.Remove(driverName);
                                continue;
                            }
                            foreach (DADResourceV1_0 resource in dadDownloadListFileV1_0s[driverName].DAResourceBlockV1_0.DADResourceV1_0s)
                            {
                                // A resource listed on two drives gets one row, from whichever
                                // drive is enumerated first; the second drive's flag for it is not
                                // merged.
                                if (!downloadListDataTable.Rows.Contains(resource.ID))
                                {
                                    // The downloaded flag comes from the file's index block,
                                    // looked up by the same resource id.
                                    downloadListDataTable.Rows.Add(new object[] { resource.ID, resource.Name, dadDownloadListFileV1_0s[driverName].DAResourceBlockV1_0.DAResourceIndexV1_0s[resource.ID].DownloadedFlag });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// 向下载列表中增加资源
        /// </summary>
        public void AddResourceToDownloadListDataTableV2_0()
        {
            try
            {
                if (usbDevice.Model == null)
                {
                    return;
                }
                foreach (string driverName in usbDevice.DriveDictionary.Keys)
                {
                    // As in the V1.0 path, each drive's file is parsed only once, here into the
                    // V2.0 dictionary.
                    if (!daDownloadListFileV2_0s.ContainsKey(driverName))
                    {
                        //设定下载列表文件的全路径
                        string downloadListFilePath = GetDonwloadListFilePath(driverName);
                        if (File.Exists(downloadListFilePath))
                        {
                            daDownloadListFileV2_0s.Add(driverName, new DADDownloadListFileV2_0(downloadListFilePath));
                            daDownloadListFileV2_0s[driverName].Read();
                            if (daDownloadListFileV2_0s[driverName].FileHeaderV2_0.ModelName != usbDevice.Model.Alias)
                            {
                                daDownloadListFileV2_0s.Remove(driverName);
                                continue;
                            }
                            foreach (DADResourceV2_0 resource in daDownloadListFileV2_0s[driverName].ResourceBlockV2_0.Resources.Values)
                            {
                                if (!downloadListDataTable.Rows.Contains(resource.ID))
                                {
                                    // The V2.0 resource map is keyed by int, so the long id is
                                    // cast before the lookup.
                                    downloadListDataTable.Rows.Add(new object[] { resource.ID, resource.Name, daDownloadListFileV2_0s[driverName].ResourceBlockV2_0.Resources[(int)resource.ID].Download });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// 获取下载列表文件路径
        /// </summary>
        /// <param name="driveName"></param>
        /// <returns></returns>
        private string GetDonwloadListFilePath(string driveName)
        {
            // The relative folder is read from the downloadListPaths section of
            // Config\DownloadAssistantPaths.ini under the startup path, keyed by model alias; with
            // drive "E:\" and a value "Data\List", the result is "E:\Data\List\downloadList.cfg".
            string driveRPath = INIFileHelper.GetStringKeyValue("downloadListPaths", usbDevice.Model.Alias, Path.Combine(LMSysEnvironment.StartupPath, "Config\\DownloadAssistantPaths.ini"));
            //设定下载列表文件的全路径
            return Path.Combine(driveName, string.Format("{0}\\downloadList.cfg", driveRPath));
        }

        /// <summary>
        /// 矫正资源下载标志
        /// </summary>
        /// <param name="resourceID"></param>
        public void CorrectDownloadedFlagV1_0(long resourceID)
        {
            try
            {
                if (usbDevice.Model == null)
                {
                    return;
                }

                // An id with no row returns before any file is touched.
                DataRow dr = downloadListDataTable.Rows.Find(resourceID);

                if (dr == null)
                {
                    return;
                }

                // The row is marked before the files are written, so it shows as downloaded even
                // if every file write fails.
                dr["_Downloaded"] = 1;

                // A list file that lacks the id throws; the other files still get the flag.
                foreach (DADDownloadListFileV1_0 listFile in dadDownloadListFileV1_0s.Values)
                {
                    try { listFile.WriteDownloadedFlag(resourceID); } catch (Exception) { }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 矫正资源下载标志
        /// </summary>
        /// <param name="resourceID"></param>
        public void CorrectDownloadedFlagV2_0(long resourceID)
        {
            try
            {
                if (usbDevice.Model == null)
                {
                    return;
                }

                DataRow dr = downloadListDataTable.Rows.Find(resourceID);

                if (dr == null)
                {
                    return;
                }

                dr["_Downloaded"] = 1;

                foreach (DADDownloadListFileV2_0 listFile in daDownloadListFileV2_0s.Values)
                {
                    // Each V2.0 file is written on its own, so one file's exception does not stop
                    // the others.
                    try { listFile.Write(resourceID); } catch (Exception) { }
                }
            }
            catch (Exception) { }
        }
        #endregion


        /// <summary>
        /// 从下载列表ini里的型号名称对应到模型对象
        /// </summary>
        public static Model GetModelFromDownloadList(USBDevice usbDevice)
        {
            //遍历所有的盘获取下载列表里的型号名称
            foreach (Drive drive in usbDevice.DriveDictionary.Values)
            {
                // Drives are scanned in the outer loop and models in the inner one, so the first
                // drive holding any matching file decides the result; null means no drive matched.
                foreach (var model in ModelManager.Models.Values)
                {
                    // Only models whose alias is in this fixed set are ever probed or returned.
                    if (model.Alias == "E50" ||
                        model.Alias == "H3" ||
                        model.Alias == "H2" ||
                        model.Alias == "T2000")
                    {
                        string driveRPath = INIFileHelper.GetStringKeyValue("downloadListPaths", model.Alias, Path.Combine(LMSysEnvironment.StartupPath, "Config\\DownloadAssistantPaths.ini"));
                        //设定下载列表文件的全路径
                        string downloadListFilePath = Path.Combine(drive.DriveInfo.Name, string.Format("{0}\\downloadList.cfg", driveRPath));
                        if (File.Exists(downloadListFilePath))
                        {
                            // Reads only the V1.0 header's model name and compares it with the
                            // model's Name, as the V1.0 add path does.
                            if (model.Name == DADFileHeaderV1_0.ReadModelName(downloadListFilePath))
                            {
                                return model;
                            }
                        }
                    }
                }
            }

            return null;
        }
    }
}
