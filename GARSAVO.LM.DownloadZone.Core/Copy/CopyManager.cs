/*
 * Copies downloaded resources from the local cache onto a connected USB device, one at a time, and
 * keeps each resource's `_State` and `_Progress` columns in `LocalCache.ResourceCache` current for
 * the resource table. UI actions (single, multi-select and cancel) change row states. Then
 * `StartCopy()` picks the first `CopyWaiting` row and starts a background thread on a detached
 * copy of that row. The thread finds the source, measures it, asks the device manager for a drive
 * with room, builds the destination path and starts a `CopyResource`. The state and progress
 * events of that `CopyResource` update the row. Each completion or failure calls `StartCopy()`
 * again, so the queue advances. The running copy, the device manager and the prompt flags live in
 * static fields shared by the UI thread and the copy threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GARSAVO.LM.AppAuxiliaryModules.MainFormAuxiliaryModules;
using GARSAVO.LM.Controls.CustomControls.ZTable;
using JTableCells = GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using GARSAVO.LM.Copies;
using GARSAVO.LM.Copies.EventArguments;
using GARSAVO.LM.Devices;
using GARSAVO.LM.Devices.USBDevices;
using GARSAVO.LM.DownloadZone.Core.Download;
using GARSAVO.LM.DownloadZone.Core.DownloadAssistant;
using GARSAVO.LM.LocalDataProviders.Access;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.ServiceAuxiliaryModules.SelectedResourceInfo;
using GARSAVO.LM.ServiceAuxiliaryModules.Utilities;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.DownloadZone.Core.Copy
{
    /// <summary>
    /// CopyManager is responsible for the control of copying.
    /// </summary>
    public class CopyManager
    {
        /// <summary>
        /// Serialises the copy state event handler, so that events from different copy threads
        /// update rows and restart the queue one at a time.
        /// </summary>
        private static object lockObj = new object();
        /// <summary>
        /// The copy most recently started by a copy thread; the cancel and delete methods act only
        /// on this instance.
        /// </summary>
        private static CopyResource copyResource = null;
        /// <summary>
        /// Table whose selection feeds the multi-select methods; it is also refreshed and edited
        /// through `Invoke`, because copy threads must not touch it directly.
        /// </summary>
        private static JTable jtblResourceInfo = null;
        /// <summary>
        /// Read by `CheckDelete`; deletion is refused unless this ID is a registered USB device
        /// with a model.
        /// </summary>
        private static string currentDeviceID = string.Empty;
        /// <summary>
        /// Set by the copy thread to the chosen drive, then extended with the resource's relative
        /// storage path.
        /// </summary>
        private static string copyDriveName = string.Empty;
        private static string lastTimeDeviceID = string.Empty;
        private static DeviceResourceManager currentDeviceResourceManager = new DeviceResourceManager();
        private static System.Data.DataTable lastDeviceResourceDataTable = new System.Data.DataTable();
        /// <summary>
        /// While true, a missing source asks the user. Once the user ticks NoTip it turns false,
        /// and `isDownloadAgain` then answers every later missing source.
        /// </summary>
        private static bool isTipDownloadAgain = true;
        private static bool isDownloadAgain = true;
        private static bool isCopying = false;
        /// <summary>
        /// Number of rows in `Copying` or `CopyReadiness`, counted in `StartCopy()`; it is not
        /// recounted when a copy ends until `StartCopy()` runs again.
        /// </summary>
        private static int copyingCount = 0;
        /// <summary>
        /// Per thread, so a retry guard set on one thread does not suppress the retry of a
        /// `StartCopy()` failing on another thread.
        /// </summary>
        [ThreadStatic]
        private static bool isStartCopyRetry;

        /// <summary>
        /// Used with `Control.Invoke` to run table edits and refreshes on the UI thread from copy
        /// threads.
        /// </summary>
        private delegate void customAction();

        public static JTable JtblResourceInfo
        {
            get { return CopyManager.jtblResourceInfo; }
            set { CopyManager.jtblResourceInfo = value; }
        }

        public static CopyResource CopyResource { get { return copyResource; } }

        /// <summary>
        /// Derived from `copyingCount`, so it reflects the count as of the last `StartCopy()` call;
        /// for example, after a completion it stays true until the next `StartCopy()` recounts.
        /// </summary>
        public static bool IsCopying
        {
            get
            {
                isCopying = false;

                if (copyingCount > 0)
                {
                    isCopying = true;
                }

                return isCopying;
            }
        }

        public static string CurrentDeviceID
        {
            get { return CopyManager.currentDeviceID; }
            set { CopyManager.currentDeviceID = value; }
        }

        public static string LastTimeDeviceID
        {
            get { return CopyManager.lastTimeDeviceID; }
            set { CopyManager.lastTimeDeviceID = value; }
        }

        /// <summary>
        /// The instance is replaced, not changed, by `InitializeDeviceResourceManagers`, so a
        /// reference taken earlier keeps pointing at the previous device's manager.
        /// </summary>
        public static DeviceResourceManager CurrentDeviceResourceManager { get { return currentDeviceResourceManager; } }

        public static System.Data.DataTable LastDeviceResourceDataTable
        {
            get { return CopyManager.lastDeviceResourceDataTable; }
            set { CopyManager.lastDeviceResourceDataTable = value; }
        }

        /// <summary>
        /// initialize static members.
        /// </summary>
        static CopyManager()
        {
            // The schema is built before any `ReadXml` call, so that the file's `_ID` and `_State`
            // values land in typed int columns with `_ID` as the key.
            lastDeviceResourceDataTable.TableName = "DeviceResource";
            lastDeviceResourceDataTable.Columns.Add("_ID", typeof(int));
            lastDeviceResourceDataTable.PrimaryKey = new System.Data.DataColumn[] { lastDeviceResourceDataTable.Columns["_ID"] };
            lastDeviceResourceDataTable.Columns.Add("_State", typeof(int));
        }

        public static void InitializeDeviceResourceManagers(USBDevice usbDevice)
        {
            // A fresh manager per device, loaded before copying, because the copy thread and the
            // completion handler read its drives and configurations.
            CopyManager.currentDeviceResourceManager = new DeviceResourceManager();
            CopyManager.currentDeviceResourceManager.UsbDevice = usbDevice;
            CopyManager.currentDeviceResourceManager.LoadDeviceResource();
        }

        public static void LoadLastDeviceResourceDataTable()
        {
            try
            {
                // A missing file means no earlier record and leaves the cache unchanged; any read
                // or parse error is swallowed by the empty catch.
                if (!File.Exists(Path.Combine(LMSysEnvironment.StartupPath, @"Config\LastDeviceResources.xml")))
                {
                    return;
                }

                lastDeviceResourceDataTable.ReadXml(Path.Combine(LMSysEnvironment.StartupPath, @"Config\LastDeviceResources.xml")); ;

                System.Data.DataRow findDataRow;
                foreach (System.Data.DataRow dr in lastDeviceResourceDataTable.Rows)
                {
                    // IDs in the file that are not in the resource cache are skipped; each found
                    // row is shown as `Copied` with progress 2, which is the full value of the
                    // 1-to-2 copy progress range.
                    findDataRow = LocalCache.ResourceCache.Rows.Find(dr["_ID"]);
                    if (findDataRow == null)
                    {
                        continue;
                    }
                    findDataRow["_State"] = JTableCells.ResourceState.Copied;
                    findDataRow["_Progress"] = 2;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Copy the resource of this row.
        /// </summary>
        /// <param name="resourceID">要拷贝的资源的ID</param>
        public static void StartCopy(long resourceID)
        {
            try
            {
                // An ID not in the cache does nothing; only `Downloaded`, `CopyCancel` and
                // `CopyError` rows are queued, and a row in any other state is left alone.
                System.Data.DataRow dataRow = LocalCache.ResourceCache.Rows.Find(resourceID);
                if (dataRow == null)
                {
                    return;
                }

                JTableCells.ResourceState copyState = (JTableCells.ResourceState)CustomConvert.ToUInt(dataRow["_State"]);
                switch (copyState)
                {
                    // These cases need to set the copy state: "To be copied".
                    case JTableCells.ResourceState.Downloaded:
                    case JTableCells.ResourceState.CopyCancel:
                    case JTableCells.ResourceState.CopyError:
                        CopyManager.SetResourceCopyState(resourceID, CopyState.ToBeCopied);
                        // Starts a copy thread only if nothing is copying or being prepared;
                        // otherwise the row waits until a running copy ends and calls
                        // `StartCopy()` again.
                        CopyManager.StartCopy();
                        break;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Copy the resource of this row.
        /// </summary>
        /// <param name="dataGridViewRow"></param>
        public static void StartCopy(DataGridViewRow dataGridViewRow)
        {
            if (dataGridViewRow == null)
            {
                return;
            }

            try
            {
                StartCopy(ServiceAuxiliaryUtilities.GetResourceID(dataGridViewRow));
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Copy the selected resources.
        /// </summary>
        public static void MultiSelectCopy()
        {
            try
            {
                // All eligible selected rows are marked first, and `StartCopy()` is called once at
                // the end, so the queue is examined a single time.
                List<System.Data.DataRow> dataRowList = SelectResource.GetSelectedRows(jtblResourceInfo);
                long resourceID;
                JTableCells.ResourceState copyState;
                foreach (System.Data.DataRow dataRow in dataRowList)
                {
                    resourceID = ServiceAuxiliaryUtilities.GetResourceID(dataRow);
                    copyState = (JTableCells.ResourceState)CustomConvert.ToUInt(dataRow["_State"]);
                    switch (copyState)
                    {
                        // These cases need to set the copy state: "To be copied".
                        case JTableCells.ResourceState.Downloaded:
                        case JTableCells.ResourceState.CopyCancel:
                        case JTableCells.ResourceState.CopyError:
                            CopyManager.SetResourceCopyState(resourceID, CopyState.ToBeCopied);
                            break;
                    }
                }

                CopyManager.StartCopy();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 取消此行的拷贝
        /// </summary>
        /// <param name="dataGridViewRow">资源下载信息的行</param>
        public static void CancelCopy(DataGridViewRow dataGridViewRow)
        {
            try
            {
                // The state is read from the grid cell `clmCopyState`, not the data row; a null
                // row throws, and the empty catch absorbs it.
                JTableCells.ResourceState state = (JTableCells.ResourceState)CustomConvert.ToUInt(dataGridViewRow.Cells["clmCopyState"].Value);
                long resourceID = ServiceAuxiliaryUtilities.GetResourceID(dataGridViewRow);
                switch (state)
                {
                    // These cases need to cancel the copying.
                    case JTableCells.ResourceState.CopyWaiting:
                    case JTableCells.ResourceState.CopyReadiness:
                    case JTableCells.ResourceState.Copying:
                    case JTableCells.ResourceState.CopyError:
                        // Unlike the multi-select cancel, this sets `CopyCancel`, so the row keeps
                        // a cancelled mark instead of returning to `Downloaded`.
                        CopyManager.SetResourceCopyState(resourceID, JTableCells.ResourceState.CopyCancel);
                        // Only the running copy of this row is cancelled.
                        if (copyResource != null && copyResource.ID == resourceID) copyResource.Cancel();
                        break;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Only waiting rows are selected. Rows already in `Copying` or `CopyReadiness` change
        /// state only through the `Canceled` event of the running copy, which `Cancel` triggers
        /// here once per matched row.
        /// </summary>
        public static void CancelAllCopy()
        {
            try
            {
                // Only rows in CopyWaiting are selected, so the switch below just passes that
                // one state through; each matching row is set back to Downloaded.
                System.Data.DataRow[] copyingDataRows = LocalCache.ResourceCache.Select(string.Format("[_State] = {0}", Convert.ToInt32(JTableCells.ResourceState.CopyWaiting)));
                for (int i = 0; i < copyingDataRows.Length; ++i)
                {
                    JTableCells.ResourceState copyState = (JTableCells.ResourceState)CustomConvert.ToUInt(copyingDataRows[i]["_State"]);
                    long resourceID = ServiceAuxiliaryUtilities.GetResourceID(copyingDataRows[i]);
                    switch (copyState)
                    {
                        // These cases need to cancel the copying.
                        case JTableCells.ResourceState.CopyWaiting:
                        case JTableCells.ResourceState.CopyReadiness:
                        case JTableCells.ResourceState.Copying:
                        case JTableCells.ResourceState.CopyError:
                            break;

                        default:
                            continue;
                    }

                    // Set copy state value "Downloaded".
                    CopyManager.SetResourceCopyState(resourceID, JTableCells.ResourceState.Downloaded);
                    // No copy has run yet when it is null; the other rows are still reset.
                    if (copyResource != null) copyResource.Cancel();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Cancel the copy of the selected resources.
        /// </summary>
        public static void MultiSelectCancelCopy()
        {
            try
            {
                // Each selected row in a cancellable state goes back to `Downloaded`. The running
                // copy is cancelled only when its ID matches one of these rows, so other selected
                // rows never stop it.
                List<System.Data.DataRow> dataRowList = SelectResource.GetSelectedRows(jtblResourceInfo);
                JTableCells.ResourceState copyState;
                long resourceID;
                foreach (System.Data.DataRow dataRow in dataRowList)
                {
                    copyState = (JTableCells.ResourceState)CustomConvert.ToUInt(dataRow["_State"]);
                    resourceID = ServiceAuxiliaryUtilities.GetResourceID(dataRow);
                    switch (copyState)
                    {
                        // These cases need to cancel the copying.
                        case JTableCells.ResourceState.CopyWaiting:
                        case JTableCells.ResourceState.CopyReadiness:
                        case JTableCells.ResourceState.Copying:
                        case JTableCells.ResourceState.CopyError:
                            // Set copy state value "Downloaded".
                            CopyManager.SetResourceCopyState(resourceID, JTableCells.ResourceState.Downloaded);
                            if (copyResource != null && copyResource.ID == resourceID) copyResource.Cancel();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 开始拷贝
        /// </summary>
        public static void StartCopy()
        {
            try
            {
                // Only rows in CopyWaiting are candidates; the status-bar icon shows whether
                // anything is still queued.
                System.Data.DataRow[] toBeCopiedDataRows = LocalCache.ResourceCache.Select(string.Format("[_State] = {0}", Convert.ToInt32(JTableCells.ResourceState.CopyWaiting)));
                if (toBeCopiedDataRows.Length > 0)
                {
                    CustomStatusBar.StatusBar.SetCopyingImage(true);
                }
                else
                {
                    CustomStatusBar.StatusBar.SetCopyingImage(false);
                }

                // 当前正在拷贝（Copying）或准备拷贝（CopyReadiness）的资源数目
                copyingCount = LocalCache.ResourceCache.Select(string.Format("[_State] = {0} OR [_State] = {1}", Convert.ToInt32(JTableCells.ResourceState.Copying), Convert.ToInt32(JTableCells.ResourceState.CopyReadiness))).Length;

                // 启动多线程进行拷贝
                for (int i = 0; i < 1 - copyingCount; ++i)
                {
                    if (i < toBeCopiedDataRows.Length)
                    {
                        Thread thCopy = new Thread(CopyThreadStart);
                        thCopy.IsBackground = true;
                        // The thread gets a detached copy of the row in a one-row clone of the
                        // cache, so the `_MachinePath` it writes goes into that copy, not into the
                        // cache row.
                        System.Data.DataTable copyDt = LocalCache.ResourceCache.Clone();
                        copyDt.ImportRow(toBeCopiedDataRows[i]);
                        // The row is marked CopyReadiness before the thread starts, so a StartCopy
                        // made again before the copy runs counts it and does not start it twice.
                        CopyManager.SetResourceCopyState(ServiceAuxiliaryUtilities.GetResourceID(toBeCopiedDataRows[i]), JTableCells.ResourceState.CopyReadiness);
                        thCopy.Start(copyDt.Rows[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is tried once more; when the retry fails too, this start ends.
                if (!isStartCopyRetry)
                {
                    isStartCopyRetry = true;
                    StartCopy();
                    isStartCopyRetry = false;
                }
            }
        }

        /// <summary>
        /// 启动拷贝线程
        /// </summary>
        /// <param name="obj"></param>
        private static void CopyThreadStart(object obj)
        {
            // Runs on a background thread. Any early exit (missing source, unmeasurable size, no
            // space, or an exception) changes the row's state and, except in the no-space case,
            // calls `StartCopy()` so the queue moves on.
            System.Data.DataRow dataRow = obj as System.Data.DataRow;
            if (dataRow == null)
            {
                return;
            }

            try
            {
                long resourceID = ServiceAuxiliaryUtilities.GetResourceID(dataRow);
                System.Data.DataRow resourceInfoDataRow = LocalCache.ResourceCache.Rows.Find(resourceID);
                if (resourceInfoDataRow == null)
                {
                    return;
                }

                // Removes a space before a backslash, for example "C:\res \a.mp4" becomes
                // "C:\res\a.mp4", before the existence checks.
                string srcResourcePath = resourceInfoDataRow["_LocalResourcePath"].ToString().Replace(@" \", @"\");
                CopyResourceType copyResourceType = CopyResourceType.File;

                // 如果是文件夹，则拷贝整个文件夹；否则，拷贝单个文件。
                if (!Path.HasExtension(srcResourcePath))
                {
                    // Copy directory

                    if (!Directory.Exists(srcResourcePath))
                    {
                        // The question is asked once per choice. If the user sets NoTip, later
                        // missing sources reuse the last answer without asking: download again, or
                        // return the row to Null.
                        if (isTipDownloadAgain)
                        {
                            if (DialogResult.OK == JCustomMessageBox.ShowDialog("“" + resourceInfoDataRow["_Name"] + "”不存在，是否重新下载后再拷贝？", MessageBoxIcon.Question, true))
                            {
                                isDownloadAgain = true;
                                DownloadManager.SetResourceDownloadState(resourceID, JTableCells.ResourceState.DownloadWaiting);
                                DownloadManager.Download();
                            }
                            else
                            {
                                isDownloadAgain = false;
                                CopyManager.SetResourceCopyState(resourceID, JTableCells.ResourceState.Null);
                            }
                            // `NoTip` is read after the dialog closes, so ticking it makes this
                            // answer the rule for every later missing source in this session.
                            isTipDownloadAgain = !JCustomMessageBox.NoTip;
                        }
                        else if (isDownloadAgain)
                        {
                            DownloadManager.SetResourceDownloadState(resourceID, JTableCells.ResourceState.DownloadWaiting);
                            DownloadManager.Download();
                        }
                        else
                        {
                            CopyManager.SetResourceCopyState(resourceID, JTableCells.ResourceState.Null);
                        }

                        // If the resource has been downloaded then remove it.
                        if (LocalCache.CurrentDataSet.Tables[0] != null)
                        {
                            System.Data.DataRow downloadedDataRow = LocalCache.CurrentDataSet.Tables[0].Rows.Find(resourceID);
                            if (downloadedDataRow != null && LocalCache.CurrentDataSet.Tables[0].TableName == "Downloaded")
                            {
                                jtblResourceInfo.Invoke(new customAction(() =>
                                {
                                    jtblResourceInfo.BindingSource.SuspendBinding();
                                    downloadedDataRow.Delete();
                                    jtblResourceInfo.BindingSource.ResetBindings(false);
                                }));
                            }
                        }

                        // Queued UI messages are processed before the next waiting row is looked
                        // for; in the branch that sets `Null`, this row has left `CopyReadiness`,
                        // so the recount in `StartCopy()` no longer blocks the next row.
                        Application.DoEvents();
                        StartCopy();
                        return;
                    }
                    else
                    {
                        copyResourceType = CopyResourceType.Directory;
                    }
                }
                else
                {
                    // Copy file

                    if (!File.Exists(srcResourcePath))
                    {
                        if (isTipDownloadAgain)
                        {
                            if (DialogResult.OK == JCustomMessageBox.ShowDialog("“" + resourceInfoDataRow["_Name"] + "”不存在，是否重新下载后再拷贝？", MessageBoxIcon.Question, true))
                            {
                                isDownloadAgain = true;
                                DownloadManager.SetResourceDownloadState(resourceID, JTableCells.ResourceState.DownloadWaiting);
                                DownloadManager.Download();
                            }
                            else
                            {
                                isDownloadAgain = false;
                                CopyManager.SetResourceCopyState(resourceID, JTableCells.ResourceState.Null);
                            }

                            isTipDownloadAgain = !JCustomMessageBox.NoTip;
                        }
                        else if (isDownloadAgain)
                        {
                            DownloadManager.SetResourceDownloadState(resourceID, JTableCells.ResourceState.DownloadWaiting);
                            DownloadManager.Download();
                        }
                        else
                        {
                            CopyManager.SetResourceCopyState(resourceID, JTableCells.ResourceState.Null);
                        }

                        // If the resource has been downloaded then remove it.
                        if (LocalCache.CurrentDataSet.Tables[0] != null)
                        {
                            System.Data.DataRow downloadedDataRow = LocalCache.CurrentDataSet.Tables[0].Rows.Find(resourceID);
                            if (downloadedDataRow != null && LocalCache.CurrentDataSet.Tables[0].TableName == "Downloaded")
                            {
                                jtblResourceInfo.Invoke(new customAction(() =>
                                {
                                    jtblResourceInfo.BindingSource.SuspendBinding();
                                    downloadedDataRow.Delete();
                                    jtblResourceInfo.BindingSource.ResetBindings(false);
                                }));
                            }
                        }

                        Application.DoEvents();
                        StartCopy();
                        return;
                    }
                }


                // Get the size of resource to be copied
                long srcResourceTotalSize = -1;
                // Only `File` or `Directory` can be chosen above, so the `AllFiles` label is not
                // reached from this method.
                switch (copyResourceType)
                {
                    case CopyResourceType.File:
                        srcResourceTotalSize = CopyFile.GetFileSize(srcResourcePath);
                        break;
                    case CopyResourceType.Directory:
                    case CopyResourceType.AllFiles:
                        CopyDirectory.GetDirectorySize(srcResourcePath, ref srcResourceTotalSize);
                        break;
                }

                // A size of -1 means the size could not be measured; the resource goes back to
                // Downloaded and the next one is tried.
                if (srcResourceTotalSize == -1)
                {
                    CopyManager.SetResourceCopyState(resourceID, JTableCells.ResourceState.Downloaded);
                    CopyManager.StartCopy();
                    return;
                }

                // Get the name of copy drive
                copyDriveName = currentDeviceResourceManager.GetCopyDriveName(srcResourceTotalSize);


                // Deal with the situation about no space to enough to copy.

                if (string.IsNullOrEmpty(copyDriveName))
                {
                    // With no space anywhere, this resource and every waiting one return to
                    // `Downloaded`, no further copy is started, and the device volume is then
                    // removed; any failure while removing is ignored.
                    CopyManager.SetResourceCopyState(resourceID, JTableCells.ResourceState.Downloaded);
                    CancelAllCopy();
                    CustomStatusBar.StatusBar.SetCopyingImage(false);

                    try
                    {
                        // Eject the device.
                        string localDrive = currentDeviceResourceManager.UsbDevice.SystemDrive.DriveInfo.Name;
                        // The volume root is passed, for example "E:\".
                        USBDeviceManager.VolumeRemoveComplete(localDrive);
                    }
                    catch { }

                    return;
                }

                // The device model's storage path for this resource is appended, so all copies of
                // one resource type land under the same folder on the drive.
                copyDriveName = copyDriveName + AccessDataProvider.GetResourceRelativePath(resourceID, currentDeviceResourceManager.UsbDevice.Model.ID, 0);


                string machineResourcePath = string.Empty;
                // A row without `_MachinePath` gets one built: the storage folder is created if
                // needed, and the source's last path segment is appended, for example source
                // "C:\res\a.mp4" gives copyDriveName + "\a.mp4".
                if (string.IsNullOrEmpty(dataRow["_MachinePath"].ToString()))
                {
                    if (!Directory.Exists(copyDriveName))
                    {
                        Directory.CreateDirectory(copyDriveName);
                    }

                    string rndCode = "";
                    machineResourcePath = copyDriveName + "\\" + rndCode + srcResourcePath.Substring(srcResourcePath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                    dataRow["_MachinePath"] = machineResourcePath;
                }
                else
                {
                    machineResourcePath = dataRow["_MachinePath"].ToString();
                }

                if (ServiceAuxiliaryUtilities.HasLecture(dataRow))
                {
                    // The companion folder is named after the source without its extension plus
                    // "ZYB", for example "C:\res\aZYB" for "C:\res\a.mp4". It is copied next to
                    // the destination file with no event handlers, so it does not change the row's
                    // state or progress.
                    string machineZYBResourcePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(machineResourcePath), System.IO.Path.GetFileNameWithoutExtension(srcResourcePath)) + "ZYB";
                    string srcZYBResourcePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(srcResourcePath), System.IO.Path.GetFileNameWithoutExtension(srcResourcePath)) + "ZYB";
                    new CopyResource(resourceID, srcZYBResourcePath, machineZYBResourcePath, CopyResourceType.Directory).Start();
                }

                // Copy a file or a directory.
                copyResource = new CopyResource(resourceID, srcResourcePath, machineResourcePath, copyResourceType);
                copyResource.CopyStateChanged += copyResource_CopyStateChanged;
                copyResource.CopyProgressChanged += copyResource_CopyProgressChanged;
                copyResource.Start();
            }
            catch (Exception ex)
            {
                // As a failed copy: the resource goes back to Downloaded and the next one is tried.
                long resourceID = ServiceAuxiliaryUtilities.GetResourceID(dataRow);
                ServiceAuxiliaryUtilities.SetResourceAttributeValue(resourceID, "_Progress", 0);
                CopyManager.SetResourceCopyState(resourceID, JTableCells.ResourceState.Downloaded);
                CopyManager.StartCopy();
            }
        }

        /// <summary>
        /// 拷贝进度变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void copyResource_CopyProgressChanged(object sender, CopyProgressEventArgs e)
        {
            // Ignores senders that are not a `CopyResource`.
            CopyResource cr = sender as CopyResource;
            if (cr == null)
            {
                return;
            }

            // The copied fraction of the total, for example 50 of 200 bytes gives 0.25, which
            // `SetResourceCopyProgress` stores as 1.25.
            SetResourceCopyProgress(cr.ID, (System.Convert.ToDouble(e.CopiedSize) / System.Convert.ToDouble(e.TotalSize)));
        }

        /// <summary>
        /// 拷贝状态变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void copyResource_CopyStateChanged(object sender, CopyStateEvnetArgs e)
        {
            // The lock is also held while `StartCopy()` runs inside `Completed` and `Failed`, so
            // the next copy thread is launched before another event can change rows.
            lock (lockObj)
            {
                try
                {
                    CopyResource cr = sender as CopyResource;
                    if (cr == null)
                    {
                        return;
                    }

                    switch (e.CopyState)
                    {
                        case CopyState.Copying:
                            CopyManager.SetResourceCopyState(cr.ID, e.CopyState);
                            break;
                        case CopyState.Completed:
                            CopyManager.SetResourceCopyState(cr.ID, e.CopyState);

                            // Builds the device-side record of the finished resource; its
                            // `DownloadTime` is set again below to today's date in yyyy-MM-dd
                            // form.
                            DeviceResource deviceResource = new DeviceResource();
                            deviceResource.ID = cr.ID;
                            if (deviceResource.DownloadTime == "")
                            {
                                deviceResource.DownloadTime = DateTime.Now.ToString();
                            }

                            // The root of the volume that the destination is on, for example "E:\"
                            // (the key of its per-drive configuration).
                            string root = System.Linq.Enumerable.First(CopyManager.currentDeviceResourceManager.CopiedResourcesConfigs.Keys, cr.DestResourcePath.StartsWith);
                            switch (cr.CopyResourceType)
                            {
                                case CopyResourceType.File:
                                    {
                                        FileInfo destFileInfo = new FileInfo(cr.DestResourcePath);
                                        // Dropping the root but its separator gives a path relative
                                        // to the drive, for example "E:\a\b.mp4" becomes "\a\b.mp4".
                                        deviceResource.MachineRPath = CustomConvert.ToString(destFileInfo.FullName.Substring(root.Length - 1));
                                        foreach (FileInfo fileInfo in cr.CurrentCopy.CopiedFiles)
                                        {
                                            deviceResource.SubfileRPaths.Add("");
                                        }
                                    }
                                    break;
                                case CopyResourceType.Directory:
                                    {
                                        DirectoryInfo destDirectoryInfo = new DirectoryInfo(cr.DestResourcePath);
                                        deviceResource.MachineRPath = CustomConvert.ToString(destDirectoryInfo.FullName.Substring(root.Length - 1));
                                        foreach (FileInfo fileInfo in cr.CurrentCopy.CopiedFiles)
                                        {
                                            // Each copied file is stored relative to the
                                            // destination folder, for example "E:\x\dir\sub\f.txt"
                                            // under "E:\x\dir" gives "\sub\f.txt".
                                            deviceResource.SubfileRPaths.Add(fileInfo.FullName.Replace(destDirectoryInfo.FullName, ""));
                                        }
                                    }
                                    break;
                                case CopyResourceType.AllFiles:
                                    {
                                        // For `AllFiles`, the record points at the drive root, and
                                        // only the bare file names are kept.
                                        deviceResource.MachineRPath = @"\";
                                        foreach (FileInfo fileInfo in cr.CurrentCopy.CopiedFiles)
                                        {
                                            deviceResource.SubfileRPaths.Add(fileInfo.Name);
                                        }
                                    }
                                    break;
                            }

                            // Name and size come from the cache row; the row must still exist,
                            // otherwise indexing it throws and the record is not saved.
                            System.Data.DataRow findDataRow = LocalCache.ResourceCache.Rows.Find(cr.ID);
                            deviceResource.Name = CustomConvert.ToString(findDataRow["_Name"]);
                            deviceResource.Size = CustomConvert.ToLong(findDataRow["_FileSize"].ToString());
                            deviceResource.DownloadTime = string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(DateTime.Today));
                            // The destination's volume root is the key into DriveDictionary
                            // (copyDriveName has the storage path appended by now).
                            CopyManager.currentDeviceResourceManager.AddCopyResource(findDataRow, CopyManager.currentDeviceResourceManager.UsbDevice.DriveDictionary[root].IsSystemDrive, root, deviceResource.MachineRPath);
                            // The destination's volume root, for example "E:\", picks the
                            // per-drive configuration that records the copied resource.
                            CopyManager.currentDeviceResourceManager.CopiedResourcesConfigs[root].AppendResourceElement(deviceResource);

                            // The download flag is corrected only for a device that has a name,
                            // while the drive information is updated in every case.
                            if (!string.IsNullOrEmpty(CopyManager.currentDeviceResourceManager.UsbDevice.Name))
                            {
                                DownloadAssistantManager.CorrectDownloadFlag(currentDeviceResourceManager.UsbDevice.ID, cr.ID);
                            }
                            DownloadAssistantManager.UpdateDriveInfo();

                            // A finished copy starts the next waiting resource; the recount no
                            // longer includes this row, because it has just left `Copying`.
                            StartCopy();
                            break;
                        case CopyState.Failed:
                        // A failure or a lack of space resets the resource to Downloaded with zero
                        // progress, then moves on to the next queued resource.
                        case CopyState.CopyStopForLackSpace:
                            ServiceAuxiliaryUtilities.SetResourceAttributeValue(cr.ID, "_Progress", 0);
                            CopyManager.SetResourceCopyState(cr.ID, JTableCells.ResourceState.Downloaded);
                            CopyManager.StartCopy();
                            break;
                        // A cancel resets the row and turns off the copying icon but does not call
                        // `StartCopy()`, so the queue waits for the next user action.
                        case CopyState.Canceled:
                            ServiceAuxiliaryUtilities.SetResourceAttributeValue(cr.ID, "_Progress", 0);
                            CopyManager.SetResourceCopyState(cr.ID, JTableCells.ResourceState.Downloaded);
                            CustomStatusBar.StatusBar.SetCopyingImage(false);
                            break;
                    }

                    // After any handled state the table is refreshed on the UI thread, so state
                    // and progress cells redraw.
                    jtblResourceInfo.Invoke(new customAction(() =>
                    {
                        jtblResourceInfo.Refresh();
                    }));
                }
                catch (Exception ex)
                {

                }
            }
        }

        /// <summary>
        /// Set value of resource attribute that is delete state.
        /// </summary>
        /// <param name="resourceID"></param>
        public static void SetResourceDeleteState(long resourceID)
        {
            // The state goes back to `Downloaded` and progress to 0, so the row can be copied
            // again.
            CopyManager.SetResourceCopyState(resourceID, JTableCells.ResourceState.Downloaded);
            ServiceAuxiliaryUtilities.SetResourceAttributeValue(resourceID, "_Progress", 0);
        }

        /// <summary>
        /// Set value of resource attribute that is copy progress.
        /// </summary>
        /// <param name="resourceID">The resource identify.</param>
        /// <param name="progressValue">The copied proportion.</param>
        public static void SetResourceCopyProgress(long resourceID, double progressValue)
        {
            // Progress is stored offset by 1, so a copy runs from 1 to 2, and 0 stays free to mean
            // no copy progress.
            ServiceAuxiliaryUtilities.SetResourceAttributeValue(resourceID, "_Progress", progressValue + 1);
        }

        /// <summary>
        /// Set value of resource attribute that is copy state.
        /// </summary>
        /// <param name="resourceID">The resource identify.</param>
        /// <param name="attributeValue">A specified state.</param>
        public static void SetResourceCopyState(long resourceID, object attributeValue)
        {
            // Takes `object`, so callers pass either a `CopyState` or a
            // `JTableCells.ResourceState`, and that value is stored in `_State` as given.
            ServiceAuxiliaryUtilities.SetResourceAttributeValue(resourceID, "_State", attributeValue);
        }

        /// <summary>
        /// 检查是否可以删除
        /// </summary>
        /// <returns></returns>
        private static bool CheckDelete()
        {
            // Deletion needs a current device ID that is registered with `USBDeviceManager` and
            // has a model, plus at least one resource row on that device.
            if (string.IsNullOrEmpty(currentDeviceID) ||
                !USBDeviceManager.UsbDevices.ContainsKey(currentDeviceID) ||
                USBDeviceManager.UsbDevices[currentDeviceID].Model == null ||
                currentDeviceResourceManager.DeviceResourceDataTable.Rows.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 删除。
        /// Delete.
        /// </summary>
        /// <param name="dataRow">The row of data.</param>
        /// <param name="resourceID">The resource Identify</param>
        public static void Delete(System.Data.DataRow dataRow, long resourceID)
        {
            try
            {
                if (!CheckDelete())
                {
                    return;
                }

                if (dataRow == null)
                {
                    return;
                }

                // States not listed below, such as `Downloaded`, leave the row and the device
                // untouched.
                JTableCells.ResourceState copyState = (JTableCells.ResourceState)CustomConvert.ToUInt(dataRow["_State"]);

                switch (copyState)
                {
                    case JTableCells.ResourceState.CopyReadiness:
                    case JTableCells.ResourceState.Copied:
                    case JTableCells.ResourceState.CopyWaiting:
                    case JTableCells.ResourceState.CopyError:
                    case JTableCells.ResourceState.CopyCancel:
                    case JTableCells.ResourceState.Deleted:
                        // For prepared, waiting, copied or ended rows, the row is reset and the
                        // resource is removed from the device through the device manager.
                        CopyManager.SetResourceDeleteState(resourceID);
                        currentDeviceResourceManager.DeleteDeviceResource(resourceID, false);
                        break;
                    case JTableCells.ResourceState.Copying:
                        // For a row being copied, the row is reset and the running copy is
                        // cancelled; no device record is removed here.
                        CopyManager.SetResourceDeleteState(resourceID);
                        copyResource.Cancel();
                        break;
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
