/*
 * Shows resources in three grids, one per tab: items still downloading, finished items with their
 * copy state relative to a connected device, and the files on that device. Switching tabs filters
 * the shared LocalCache.ResourceCache into a fresh LocalCache.CurrentDataSet and binds the grid to
 * its first table. It also points DownloadManager or CopyManager at that grid, so their
 * MultiSelect calls act on whichever grid was assigned last. Cell clicks dispatch on fixed column
 * indices that follow the order in which InitializeComponent adds the columns, so reordering
 * columns changes which button does what. Nearly every handler swallows all exceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZCustomTabControl;
using GARSAVO.LM.Controls.CustomControls.ZCustomTabControl.EventArguments;
using GARSAVO.LM.Controls.CustomControls.ZScrollView;
using GARSAVO.LM.Controls.CustomControls.ZTable;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns;
using GARSAVO.LM.Controls.CustomControls.ZViewControl;
using GARSAVO.LM.Controls.ExtendedControls.ZCheckBox;
using GARSAVO.LM.Controls.ExtendedControls.ZContextMenu;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.DownloadZone.App.View.DownloadAssistant.DiskInfo;
using GARSAVO.LM.DownloadZone.Core.Copy;
using GARSAVO.LM.DownloadZone.Core.Download;
using GARSAVO.LM.DownloadZone.Core.DownloadAssistant;
using GARSAVO.LM.DownloadZone.Core.LoadResource;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.DownloadZone.App.View.DownloadManagers
{
    /// <summary>
    /// Holds no data of its own except the pending context-menu id. All resource state lives in the
    /// static LocalCache, DownloadManager and CopyManager members, which this view reads and
    /// repoints.
    /// </summary>
    public class DownloadManagerView : UserControl
    {
        /// <summary>
        /// The _ID of the finished row whose context menu was last requested. A value of 0 means
        /// none is pending. ContextMenuStrip_ItemClicked reads it once and resets it to 0.
        /// </summary>
        private long currectResourceId;

        public DownloadManagerView()
        {
            // Must run first, because every later line touches controls that it creates.
            InitializeComponent();

            this.clmSize1.TextFormatFlags = TextFormatFlags.VerticalCenter;
            this.clmSize2.TextFormatFlags = TextFormatFlags.VerticalCenter;
            this.clmSize3.TextFormatFlags = TextFormatFlags.VerticalCenter;

            // The device grid is handed to the device resource manager once, here. The download
            // and copy grids are instead reassigned on every tab switch.
            CopyManager.CurrentDeviceResourceManager.JtblResourceInfo = this.jTableMachineManager;

            // Runs after InitializeComponent because the tab button images depend on each item's
            // Width, which the designer sets (107, 88 and 99).
            LoadSkins();
        }

        /// <summary>
        /// Fetches the same button background three times, once per tab item, and passes it to
        /// ImageManager together with that item's own width.
        /// </summary>
        private void LoadSkins()
        {
            this.jctctrlDownloadManagerTab.BackgroundImage = SkinResourcesManager.GetImage("DownloadManager_Tap_bg");
            this.jctitemDownloaded.InitializeBackgroundImages(ImageManager.GetImageFromMap(SkinResourcesManager.GetImage("DownloadManager_TapBtn_bg"), this.jctitemDownloaded.Width));
            this.jctitemDownloading.InitializeBackgroundImages(ImageManager.GetImageFromMap(SkinResourcesManager.GetImage("DownloadManager_TapBtn_bg"), this.jctitemDownloading.Width));
            this.jctitemMachineManager.InitializeBackgroundImages(ImageManager.GetImageFromMap(SkinResourcesManager.GetImage("DownloadManager_TapBtn_bg"), this.jctitemMachineManager.Width));
        }

        #region "TableCellClick用户触发事件"

        /// <summary>
        /// In the downloading grid, column 8 is clmOperation1, column 9 is clmDelete1 and column 1
        /// is clmCheck1, following the Columns.AddRange order. A RowIndex of -1 is the header row
        /// and is ignored.
        /// </summary>
        private void jTableDownloading_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1) { return; }

                if (e.ColumnIndex == 8)
                {
                    // The clicked row's state chooses between pause and resume. DownloadError is
                    // listed by the downloading filter but not here, so it does nothing except
                    // clear select-all.
                    switch (CustomConvert.ToUInt(jTableDownloading.Rows[e.RowIndex].Cells["clmState1"].Value))
                    {
                        case (uint)ResourceState.DownloadWaiting:
                        case (uint)ResourceState.Downloading:
                        case (uint)ResourceState.DownloadReadiness:
                            // JtblResourceInfo is set right before each call, so the download
                            // manager works on this grid even if another tab assigned a different
                            // one in the meantime.
                            DownloadManager.JtblResourceInfo = jTableDownloading;
                            DownloadManager.MultiSelectPauseDownloading();
                            break;
                        case (uint)ResourceState.Null:
                        case (uint)ResourceState.DownloadPause:
                            DownloadManager.JtblResourceInfo = jTableDownloading;
                            DownloadManager.MultiSelectDownloading();
                            break;
                    }
                    // Unchecked after every operation-column click, whatever state the row had.
                    jcboxSelectAll.Checked = false;
                }
                else if (e.ColumnIndex == 9)  //2012-6-5
                {
                    // Binding is suspended while MultiSelectDeleteResourceFile changes the bound
                    // rows. ResetBindings(false) then raises a list reset so the grid rereads its
                    // rows once; false means the column metadata did not change.
                    jTableDownloading.BindingSource.SuspendBinding();

                    DownloadManager.JtblResourceInfo = jTableDownloading;
                    DownloadManager.MultiSelectDeleteResourceFile();

                    jTableDownloading.BindingSource.ResetBindings(false);//add 2012-6-4  刷新表格
                    jcboxSelectAll.Checked = false;
                }
                else if (e.ColumnIndex == 1)
                {
                    // The shared helper receives both the grid and its select-all box, so
                    // check-box cell clicks are handled the same way for all three grids.
                    ServiceAuxiliaryModules.SelectedResourceInfo.SelectResource.ClickJTableCheckBoxCell(jTableDownloading, jcboxSelectAll, e);
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// In the finished grid, column 6 is clmOperation2 (copy), column 7 is clmDelete2 and
        /// column 1 is clmCheck2. Rows in any state other than Downloaded fall through the switch
        /// and nothing happens.
        /// </summary>
        private void jTableDownloaded_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1) { return; }

                if (e.ColumnIndex == 6)//复制操作
                {
                    switch (CustomConvert.ToUInt(jTableDownloaded.Rows[e.RowIndex].Cells["clmState2"].Value))
                    {
                        // ConformityDownloadedState turns rows found on the device into
                        // Copied and the rest back into Downloaded. So Downloaded is
                        // a finished item not on the connected device, and only those rows start a
                        // copy.
                        case (uint)ResourceState.Downloaded:
                            // When the device ID is the empty string, a warning dialog is shown
                            // and the method returns before CopyManager is touched. In that case
                            // select-all keeps its current state.
                            if (CopyManager.CurrentDeviceID == string.Empty)
                            {
                                JCustomMessageBox.ShowDialog("请连接机器！", MessageBoxIcon.Exclamation);
                                return;
                            }

                            CopyManager.JtblResourceInfo = jTableDownloaded;
                            CopyManager.MultiSelectCopy();

                            jcboxSelectAlled.Checked = false;
                            break;
                    }
                }
                else if (e.ColumnIndex == 7)//删除操作
                {
                    // Deletion also goes through DownloadManager, with its table reassigned to
                    // this grid first.
                    jTableDownloaded.BindingSource.SuspendBinding();

                    DownloadManager.JtblResourceInfo = jTableDownloaded;
                    DownloadManager.MultiSelectDeleteResourceFile();

                    jcboxSelectAlled.Checked = false;
                    jTableDownloaded.BindingSource.ResetBindings(false);//add 2012-6-4  刷新表格
                }
                else if (e.ColumnIndex == 1)
                {
                    ServiceAuxiliaryModules.SelectedResourceInfo.SelectResource
                        .ClickJTableCheckBoxCell(
                        jTableDownloaded,
                        this.jcboxSelectAlled,
                        e
                        );
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// In the device grid, column 7 is clmDelete3 and column 1 is clmCheck3.
        /// </summary>
        private void jTableMachineManager_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1)
                {
                    return;
                }
                if (e.ColumnIndex == 7)
                {
                    // Deletion runs only when the device ID is neither null nor empty. Select-all
                    // is cleared either way.
                    if (CopyManager.CurrentDeviceID != null && CopyManager.CurrentDeviceID != string.Empty)
                    {
                        jTableMachineManager.BindingSource.SuspendBinding();

                        // Unlike the other grids, this manager receives the grid as an argument
                        // instead of through JtblResourceInfo.
                        CopyManager.CurrentDeviceResourceManager.MultiSelectDelete(jTableMachineManager);

                        jTableMachineManager.BindingSource.ResetBindings(false);

                        // Drive information is refreshed after files are removed from the device.
                        DownloadAssistantManager.UpdateDriveInfo();
                    }
                    jcboxSelectAllManager.Checked = false;
                }
                else if (e.ColumnIndex == 1)
                {
                    ServiceAuxiliaryModules.SelectedResourceInfo.SelectResource.ClickJTableCheckBoxCell(jTableMachineManager, jcboxSelectAllManager, e);
                }
            }
            catch
            {
                // ignored
            }
        }
        #endregion
        #region "JViewControl用户触发.视图改变时"

        /// <summary>
        /// Handles a tab switch. A null argument is treated as the downloading tab, so passing null
        /// selects that view. Each branch repoints the managers, rebinds its grid and selects the
        /// matching page, and the final Refresh repaints whichever page was chosen.
        /// </summary>
        private void jctctrlDownloadManagerTab_Selected(object sender, JCustomTabControlEventArgs e)
        {
            try
            {
                if (e == null || e.JCustomTabItem == jctitemDownloading)
                {
                    DownloadManager.JtblResourceInfo = jTableDownloading;

                    // This calls LoadResourceManager.DownloadingResources, not this class's method
                    // of the same name. The grid then binds to whatever CurrentDataSet holds after
                    // that call.
                    LoadResourceManager.DownloadingResources();

                    jTableDownloading.AutoGenerateColumns = false;
                    // Makes string comparisons in the table's filters and searches case-sensitive
                    // before the grid binds to it.
                    LocalCache.CurrentDataSet.Tables[0].CaseSensitive = true;
                    jTableDownloading.DataSource = LocalCache.CurrentDataSet.Tables[0];
                    // The table and DataSet names record which view the shared CurrentDataSet
                    // currently belongs to.
                    LocalCache.CurrentDataSet.Tables[0].TableName = "Downloading";
                    LocalCache.CurrentDataSet.DataSetName = "Downloading";

                    jViewControl.SelectedPage = jViewPage1;
                }
                else if (e.JCustomTabItem == jctitemDownloaded)
                {
                    // Both managers point at the finished grid, because rows there can be deleted
                    // through DownloadManager or copied through CopyManager.
                    DownloadManager.JtblResourceInfo = jTableDownloaded;
                    CopyManager.JtblResourceInfo = jTableDownloaded;

                    LoadDownloadResource();

                    jViewControl.SelectedPage = jViewPage2;
                }
                else if (e.JCustomTabItem == jctitemMachineManager)
                {

                    // Without a usable device ID, the grid keeps its previous binding, but the
                    // page is still shown.
                    if (CopyManager.CurrentDeviceID != null && CopyManager.CurrentDeviceID != string.Empty)
                    {
                        // The disk panel is given the USB device of the current device resource
                        // manager.
                        this.diskInfoView.UsbDevice = CopyManager.CurrentDeviceResourceManager.UsbDevice;

                        jTableMachineManager.AutoGenerateColumns = false;
                        CopyManager.CurrentDeviceResourceManager.DeviceResourceDataTable.CaseSensitive = true;
                        jTableMachineManager.DataSource = CopyManager.CurrentDeviceResourceManager.DeviceResourceDataTable;

                    }
                    jViewControl.SelectedPage = jViewPage3;
                }
                this.jViewControl.SelectedPage.Refresh();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Filters the finished states into a new CurrentDataSet, then reconciles copy states on it
        /// before binding. That way the grid's first paint already shows Copied or Downloaded
        /// according to the device.
        /// </summary>
        public void LoadDownloadResource()
        {
            DownloadedResources();
            jTableDownloaded.AutoGenerateColumns = false;
            ConformityDownloadedState();
            LocalCache.CurrentDataSet.Tables[0].CaseSensitive = true;
            jTableDownloaded.DataSource = LocalCache.CurrentDataSet.Tables[0];
            LocalCache.CurrentDataSet.Tables[0].TableName = "Downloaded";
            LocalCache.CurrentDataSet.DataSetName = "Downloaded";
        }

        /// <summary>
        /// Sets every Copying row back to Downloaded, both in ResourceCache and in the current
        /// filtered table. Both tables need the change because the filtered table holds imported
        /// copies, not the cached rows themselves. Rows in any other state, Copied included, are
        /// left unchanged.
        /// </summary>
        public void RevertDownloadedState() //设备断开前调用
        {
            foreach (DataRow dr in LocalCache.ResourceCache.Rows) //改变大缓存的状态
            {
                if (CustomConvert.ToUInt(dr["_State"]) == (uint)ResourceState.Copying)
                {
                    dr["_State"] = ResourceState.Downloaded;
                }
            }

            // CurrentDataSet is null until a filter has run. Only its first table is updated.
            if (LocalCache.CurrentDataSet != null)//改变当前缓存的状态
            {
                foreach (DataRow dr in LocalCache.CurrentDataSet.Tables[0].Rows)
                {
                    if (CustomConvert.ToUInt(dr["_State"]) == (uint)ResourceState.Copying)
                    {
                        dr["_State"] = ResourceState.Downloaded;
                    }
                }
            }
        }

        /// <summary>
        /// Returns at once when CurrentDeviceID is the empty string. Otherwise it applies the same
        /// rule twice, first to ResourceCache and then to the filtered table, since the filtered
        /// table holds separate copies of the rows.
        /// </summary>
        public void ConformityDownloadedState()
        {
            try
            {
                if (CopyManager.CurrentDeviceID == string.Empty) return;

                foreach (DataRow dr in LocalCache.ResourceCache.Rows)
                {
                    // Rows.Contains needs a primary key on DeviceResourceDataTable, or it throws
                    // and the catch below ends the whole pass. A row found on the device in
                    // Downloaded or Copied becomes Copied. A row in Copied
                    // that is no longer on the device goes back to Downloaded. Other states are
                    // left alone. For example, item 42 in Downloaded that is on the device
                    // becomes Copied, and once deleted from the device it reads
                    // Downloaded again.
                    if (CopyManager.CurrentDeviceResourceManager.DeviceResourceDataTable.Rows.Contains(dr["_ID"]) && (CustomConvert.ToUInt(dr["_State"]) == (uint)ResourceState.Copied || CustomConvert.ToUInt(dr["_State"]) == (uint)ResourceState.Downloaded))
                    {
                        dr["_State"] = ResourceState.Copied;
                    }
                    else if (CustomConvert.ToUInt(dr["_State"]) == (uint)ResourceState.Copied)
                    {
                        dr["_State"] = ResourceState.Downloaded;
                    }
                }

                // The second pass is skipped when no filtered table exists yet.
                if (
                    LocalCache.CurrentDataSet != null
                    && LocalCache.CurrentDataSet.Tables.Count > 0
                    )
                {
                    foreach (DataRow dr in LocalCache.CurrentDataSet.Tables[0].Rows)
                    {
                        if (CopyManager.CurrentDeviceResourceManager.DeviceResourceDataTable.Rows.Contains(dr["_ID"]) && (CustomConvert.ToUInt(dr["_State"]) == (uint)ResourceState.Copied || CustomConvert.ToUInt(dr["_State"]) == (uint)ResourceState.Downloaded))
                        {
                            dr["_State"] = ResourceState.Copied;
                        }
                        else if (CustomConvert.ToUInt(dr["_State"]) == (uint)ResourceState.Copied)
                        {
                            dr["_State"] = ResourceState.Downloaded;
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        #endregion
        #region "缓存当前视图    ！视图类型"

        /// <summary>
        /// Selects the downloading tab from code and paints its text in the selected color
        /// directly. It then filters with this class's DownloadingResources and binds the result,
        /// much as the downloading branch of the Selected handler does.
        /// </summary>
        public void jctCtrlSetDefaultTab()//初始化视图
        {
            try
            {
                jctctrlDownloadManagerTab.SelectedTabItem = jctitemDownloading;
                jctctrlDownloadManagerTab.SelectedTabItem.ForeColor = (jctctrlDownloadManagerTab.SelectedTabItem).SelectedColor;
                DownloadManager.JtblResourceInfo = jTableDownloading;
                DownloadingResources();

                jTableDownloading.AutoGenerateColumns = false;
                jTableDownloading.DataSource = LocalCache.CurrentDataSet.Tables[0];
                LocalCache.CurrentDataSet.Tables[0].TableName = "Downloading";
                jViewControl.SelectedPage = jViewPage1;
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Builds an OR filter over five downloading states, DownloadError included, and passes it
        /// to ResourceFilter. For example, a row in DownloadPause matches the last term and appears
        /// on the downloading tab, while a Downloaded row matches none of the terms and is left
        /// out.
        /// </summary>
        public void DownloadingResources()
        {
            string strExpress = string.Format(
                "[_State] = {0} OR [_State] = {1} OR [_State] = {2} OR [_State] = {3} OR [_State] = {4}",
                Convert.ToInt32(ResourceState.DownloadWaiting),
                Convert.ToInt32(ResourceState.DownloadReadiness),
                Convert.ToInt32(ResourceState.Downloading),
                Convert.ToInt32(ResourceState.DownloadError),
                Convert.ToInt32(ResourceState.DownloadPause));
            this.ResourceFilter(strExpress);
        }

        /// <summary>
        /// Eight states make up the finished view: Downloaded and every copy state, with both
        /// Copied_ and Copied included.
        /// </summary>
        private void DownloadedResources()
        {
            string strExpress = string.Format("[_State] = {0}" +
                "OR [_State] = {1} OR [_State] = {2} OR [_State] = {3}" +
                "OR [_State] = {4}OR [_State] = {5}OR [_State] = {6}" +
                "OR [_State] = {7}",
                Convert.ToInt32(ResourceState.Downloaded),
                Convert.ToInt32(ResourceState.CopyError),
                Convert.ToInt32(ResourceState.Copying),
                Convert.ToInt32(ResourceState.Copied_),
                Convert.ToInt32(ResourceState.CopyCancel),
                Convert.ToInt32(ResourceState.CopyReadiness),
                Convert.ToInt32(ResourceState.CopyWaiting),
                Convert.ToInt32(ResourceState.Copied));
            this.ResourceFilter(strExpress);
        }

        /// <summary>
        /// Builds the same five-state downloading filter as DownloadingResources and applies it
        /// through ResourceFilter.
        /// </summary>
        private void GetCopyResources()
        {
            string strExpress = string.Format(
                "[_State] = {0} OR [_State] = {1} OR [_State] = {2} OR [_State] = {3} OR [_State] = {4}",
                Convert.ToInt32(ResourceState.DownloadWaiting),
                Convert.ToInt32(ResourceState.DownloadReadiness),
                Convert.ToInt32(ResourceState.Downloading),
                Convert.ToInt32(ResourceState.DownloadError),
                Convert.ToInt32(ResourceState.DownloadPause));
            this.ResourceFilter(strExpress);
        }

        #region "表筛选用户触发"

        //表筛选
        private void ResourceFilter(string filterExpression)
        {
            // Returns without touching CurrentDataSet when there is no cache or the expression is
            // null or empty. The previously filtered set then stays in place.
            if (
                LocalCache.ResourceCache == null
                || string.IsNullOrEmpty(filterExpression)
                )
            {
                return;
            }

            // Clone copies the schema and constraints but no rows, so dtResult keeps the cache's
            // primary key, which Rows.Contains below relies on.
            DataTable dtResult = LocalCache.ResourceCache.Clone();
            DataRow[] drs = LocalCache.ResourceCache.Select(filterExpression);
            // A row is imported only if its _ID is not already in dtResult. ImportRow copies the
            // row's values and row state, so later edits to dtResult do not reach ResourceCache.
            foreach (DataRow dr in drs)
            {
                if (!dtResult.Rows.Contains(dr["_ID"]))
                {
                    dtResult.ImportRow(dr);
                }
            }
            // Each call replaces CurrentDataSet with a new DataSet. A grid still bound to the old
            // table keeps showing the old copy until it is rebound.
            LocalCache.CurrentDataSet = new DataSet();
            LocalCache.CurrentDataSet.Tables.Add(dtResult);
        }

        #endregion
        #endregion "缓存当前视图    ！视图类型    "

        #region "JCheckBox用户触发"

        /// <summary>
        /// Checked selects every row of the downloading grid through the shared helper; unchecked
        /// clears all rows.
        /// </summary>
        private void jcboxSelectAll_Click(object sender, EventArgs e)
        {
            if (jcboxSelectAll.Checked)
            {
                ServiceAuxiliaryModules.SelectedResourceInfo.SelectResource.SelectAllRows(jTableDownloading);
            }
            else
            {
                ServiceAuxiliaryModules.SelectedResourceInfo.SelectResource.ClearSelectedAllRows(jTableDownloading);
            }
        }
        /// <summary>
        /// Does the same as jcboxSelectAll_Click, but for the finished grid.
        /// </summary>
        private void jcboxSelectAlled_Click(object sender, EventArgs e)
        {
            if (jcboxSelectAlled.Checked)
            {
                ServiceAuxiliaryModules.SelectedResourceInfo.SelectResource.SelectAllRows(jTableDownloaded);
            }
            else
            {
                ServiceAuxiliaryModules.SelectedResourceInfo.SelectResource.ClearSelectedAllRows(jTableDownloaded);
            }
        }
        /// <summary>
        /// The device-grid variants also receive DeviceResourceDataTable, which is the table the
        /// machine tab binds to.
        /// </summary>
        private void jcboxSelectAllManager_Click(object sender, EventArgs e)
        {
            if (jcboxSelectAllManager.Checked)
            {
                ServiceAuxiliaryModules.SelectedResourceInfo.SelectResource.SelectAllRowsManager(jTableMachineManager, CopyManager.CurrentDeviceResourceManager.DeviceResourceDataTable);
            }
            else
            {
                ServiceAuxiliaryModules.SelectedResourceInfo.SelectResource.ClearSelectedAllRowsManager(jTableMachineManager, CopyManager.CurrentDeviceResourceManager.DeviceResourceDataTable);
            }

        }

        #endregion "JCheckBox用户触发"

        #region "jTable发生内容转换时触发"

        /// <summary>
        /// Whenever the grid gets a new data source, select-all is unchecked and the selection
        /// cleared, because the previous rows no longer exist in the new table.
        /// </summary>
        private void jTableDownloading_DataSourceChanged_(object sender, EventArgs e)
        {
            jcboxSelectAll.Checked = false;
            jTableDownloading.ClearSelection();
        }
        /// <summary>
        /// Subscribing an empty DataError handler stops DataGridView from showing its default error
        /// dialog, so nothing is displayed for bad cell values. The same applies to the two
        /// handlers below.
        /// </summary>
        private void jTableMachineManager_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void jTableDownloaded_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void jTableDownloading_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        private void jTableDownloaded_DataSourceChanged_(object sender, EventArgs e)
        {
            jcboxSelectAlled.Checked = false;
            jTableDownloaded.ClearSelection();
        }

        private void jTableMachineManager_DataSourceChanged_(object sender, EventArgs e)
        {
            jcboxSelectAllManager.Checked = false;
            jTableMachineManager.ClearSelection();
        }
        #endregion


        #region "双击资源区域触发资源暂停 开始  可用" //2010-8-8 拓展双击资源区域触发资源暂停 开始功能"
        /// <summary>
        /// Double-clicking any cell outside the operation, delete and check-box columns pauses or
        /// resumes the row like the operation button. It uses MultiSelectPauseDownload and
        /// MultiSelectDownload, not the ...ing variants that single click uses. Those three columns
        /// are excluded because the clicks of a double-click already reach CellClick there.
        /// </summary>
        private void jTableDownloading_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1) { return; }

                if (e.ColumnIndex != 8 && e.ColumnIndex != 9 && e.ColumnIndex != 1)
                {
                    switch (CustomConvert.ToUInt(jTableDownloading.Rows[e.RowIndex].Cells["clmState1"].Value))
                    {
                        case (uint)ResourceState.DownloadWaiting:
                        case (uint)ResourceState.Downloading:
                        case (uint)ResourceState.DownloadReadiness:
                            DownloadManager.JtblResourceInfo = jTableDownloading;
                            DownloadManager.MultiSelectPauseDownload();
                            break;
                        case (uint)ResourceState.Null:
                        case (uint)ResourceState.DownloadPause:
                            DownloadManager.JtblResourceInfo = jTableDownloading;
                            DownloadManager.MultiSelectDownload();
                            break;
                    }
                    jcboxSelectAll.Checked = false;
                }
            }
            catch
            {
                // ignored
            }
        }
        #endregion

        #region "拓展双击资源区域触发资源复制功能" //2010-8-8
        /// <summary>
        /// Copies on double-click, mirroring column 6: only Downloaded rows are copied, and only
        /// when a device ID is set. Select-all is cleared for every state after the switch, except
        /// when the no-device dialog returns early.
        /// </summary>
        private void jTableDownloaded_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1) { return; }

                if (e.ColumnIndex != 6 && e.ColumnIndex != 7 && e.ColumnIndex != 1)
                {
                    switch (CustomConvert.ToUInt(jTableDownloaded.Rows[e.RowIndex].Cells["clmState2"].Value))
                    {
                        case (uint)ResourceState.Downloaded:
                            if (CopyManager.CurrentDeviceID == string.Empty)
                            {
                                JCustomMessageBox.ShowDialog("请连接机器！", MessageBoxIcon.Exclamation);
                                return;
                            }

                            CopyManager.JtblResourceInfo = jTableDownloaded;
                            CopyManager.MultiSelectCopy();
                            break;
                    }
                    jcboxSelectAlled.Checked = false;
                }
            }
            catch
            {
                // ignored
            }
        }
        #endregion

        #region"为下载完成的表格绑定右键菜单"

        /// <summary>
        /// Offered only on data cells outside the copy, delete and check-box columns. It records
        /// the row's _ID, obtains the menu from JContextMenuStripManager and subscribes
        /// ContextMenuStrip_ItemClicked to it each time a menu is requested.
        /// </summary>
        private void jTableDownloaded_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1) { return; }

                if (e.ColumnIndex != 6 && e.ColumnIndex != 7 && e.ColumnIndex != 1)//绑定的表格除去复制，删除，勾选三个按钮之外的所有表格
                {
                    switch (CustomConvert.ToUInt(jTableDownloaded.Rows[e.RowIndex].Cells["clmState2"].Value))
                    {
                        // Every state in the downloaded filter gets the menu except CopyReadiness.
                        case (uint)ResourceState.Downloaded:
                        case (uint)ResourceState.Copying:
                        case (uint)ResourceState.CopyError:
                        case (uint)ResourceState.Copied_:
                        case (uint)ResourceState.Copied:
                        case (uint)ResourceState.CopyCancel:
                        case (uint)ResourceState.CopyWaiting:


                            // clmID2 is hidden and bound to _ID. It supplies the key that is later
                            // passed to Rows.Find.
                            currectResourceId = Convert.ToInt64(jTableDownloaded.Rows[e.RowIndex].Cells["clmID2"].Value);

                            e.ContextMenuStrip = JContextMenuStripManager.OpenFilderContextMenuStrip();
                            e.ContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(ContextMenuStrip_ItemClicked);
                            break;
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Clicking any item in the menu leads here. The row is found by primary key in
        /// ResourceCache, not in the filtered table. The pending id is reset before the null check,
        /// so a stale id is never reused.
        /// </summary>
        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (currectResourceId == 0L) { return; }

                DataRow dr = LocalCache.ResourceCache.Rows.Find(currectResourceId);
                currectResourceId = 0L;
                if (dr == null) { return; }

                // The row's _LocalResourcePath is passed to
                // CommonUtilities.OpenFolderAndSelectFile.
                string path = dr["_LocalResourcePath"].ToString();
                CommonUtilities.OpenFolderAndSelectFile(path);
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Dispose disposes this container only when it is non-null, and InitializeComponent never
        /// assigns it.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        public JCustomTabControl jctctrlDownloadManagerTab;
        public JCustomTabItem jctitemDownloading;
        public JCustomTabItem jctitemDownloaded;
        public JCustomTabItem jctitemMachineManager;
        private JViewPage jViewPage1;
        private JScrollView jScrollView1;
        private JCheckBox jcboxSelectAll;
        public JTable jTableDownloading;
        private JViewPage jViewPage3;
        private TableLayoutPanel tableLayoutPanel;
        private Panel plDiskInfo;
        private DiskInfoView diskInfoView;
        private JScrollView jScrollView3;
        private JCheckBox jcboxSelectAllManager;
        private JTable jTableMachineManager;
        private JViewPage jViewPage2;
        private JScrollView jScrollView2;
        private JCheckBox jcboxSelectAlled;
        private JTable jTableDownloaded;
        private JViewControl jViewControl;
        /// <summary>
        /// These columns belong to jTableDownloaded, in the same order as its AddRange. Indices 6
        /// and 7 in its handlers are clmOperation2 and clmDelete2.
        /// </summary>
        private DataGridViewTextBoxColumn clmID2;
        private JTabelCheckBoxColumn clmCheck2;
        private JTableTextColumn clmName2;
        private JTabelFormatColumn_Date clmUpdateTime2;
        private JTabelFormatColumn_DataSize clmSize2;
        private JTableResourceStateColumn clmState2;
        private JTabelCopyColumn clmOperation2;
        private JTableDeleteColumn clmDelete2;
        /// <summary>
        /// These columns belong to jTableDownloading, in AddRange order, so clmOperation1 is index
        /// 8 and clmDelete1 is index 9.
        /// </summary>
        private DataGridViewTextBoxColumn clmID1;
        private JTabelCheckBoxColumn clmCheck1;
        private JTableTextColumn clmName1;
        private JTabelFormatColumn_Date clmUpdateTime1;
        private JTabelFormatColumn_DataSize clmSize1;
        /// <summary>
        /// clmProgress is hidden but still occupies index 5, which keeps the operation column at
        /// index 8.
        /// </summary>
        private JTableProgressColumn clmProgress;
        private JTableResourceStateColumn clmState1;
        private JTabelFormatColumn_DownloadSpeed clmSpeed1;
        /// <summary>
        /// Bound to _State, the same field as clmState1, so the button cell can render according to
        /// the row's state.
        /// </summary>
        private JTableOperationColumn clmOperation1;
        private JTableDeleteColumn clmDelete1;
        /// <summary>
        /// These columns belong to jTableMachineManager, in AddRange order, so clmDelete3 is index
        /// 7.
        /// </summary>
        private DataGridViewTextBoxColumn clmID3;
        private JTabelCheckBoxColumn clmCheck3;
        private JTableTextColumn clmName;
        /// <summary>
        /// The device grid binds _MachinePath, _DownloadTime and _Size, instead of the _AddTime and
        /// _FileSize fields the other grids use.
        /// </summary>
        private JTableTextColumn clmMachinePath;
        private JTabelFormatColumn_Date clmUpdateTime3;
        private JTabelFormatColumn_DataSize clmSize3;
        private JTableImageTextColumn clmState3;
        private JTableDeleteColumn clmDelete3;

        /// <summary>
        /// Disposes the component container when disposing is true, then lets the base class
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three grids with their columns in index order and wires the events handled
        /// above. It leaves jViewPage3 selected and the machine tab hidden until code changes them.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.jctctrlDownloadManagerTab = new JCustomTabControl();
            this.jctitemDownloading = new JCustomTabItem();
            this.jctitemDownloaded = new JCustomTabItem();
            this.jctitemMachineManager = new JCustomTabItem();
            this.jViewControl = new JViewControl();
            this.jViewPage1 = new JViewPage();
            this.jScrollView1 = new JScrollView();
            this.jcboxSelectAll = new JCheckBox();
            this.jTableDownloading = new JTable();
            this.clmID1 = new DataGridViewTextBoxColumn();
            this.clmCheck1 = new JTabelCheckBoxColumn();
            this.clmName1 = new JTableTextColumn();
            this.clmUpdateTime1 = new JTabelFormatColumn_Date();
            this.clmSize1 = new JTabelFormatColumn_DataSize();
            this.clmProgress = new JTableProgressColumn();
            this.clmState1 = new JTableResourceStateColumn();
            this.clmSpeed1 = new JTabelFormatColumn_DownloadSpeed();
            this.clmOperation1 = new JTableOperationColumn();
            this.clmDelete1 = new JTableDeleteColumn();
            this.jViewPage3 = new JViewPage();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.plDiskInfo = new Panel();
            this.jScrollView3 = new JScrollView();
            this.jcboxSelectAllManager = new JCheckBox();
            this.jTableMachineManager = new JTable();
            this.jViewPage2 = new JViewPage();
            this.jScrollView2 = new JScrollView();
            this.jcboxSelectAlled = new JCheckBox();
            this.jTableDownloaded = new JTable();
            this.clmID2 = new DataGridViewTextBoxColumn();
            this.clmCheck2 = new JTabelCheckBoxColumn();
            this.clmName2 = new JTableTextColumn();
            this.clmUpdateTime2 = new JTabelFormatColumn_Date();
            this.clmSize2 = new JTabelFormatColumn_DataSize();
            this.clmState2 = new JTableResourceStateColumn();
            this.clmOperation2 = new JTabelCopyColumn();
            this.clmDelete2 = new JTableDeleteColumn();
            this.diskInfoView = new DiskInfoView();
            this.clmID3 = new DataGridViewTextBoxColumn();
            this.clmCheck3 = new JTabelCheckBoxColumn();
            this.clmName = new JTableTextColumn();
            this.clmMachinePath = new JTableTextColumn();
            this.clmUpdateTime3 = new JTabelFormatColumn_Date();
            this.clmSize3 = new JTabelFormatColumn_DataSize();
            this.clmState3 = new JTableImageTextColumn();
            this.clmDelete3 = new JTableDeleteColumn();
            this.panel1.SuspendLayout();
            this.jctctrlDownloadManagerTab.SuspendLayout();
            this.jViewControl.SuspendLayout();
            this.jViewPage1.SuspendLayout();
            this.jScrollView1.SuspendLayout();
            ((ISupportInitialize)(this.jTableDownloading)).BeginInit();
            this.jViewPage3.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.plDiskInfo.SuspendLayout();
            this.jScrollView3.SuspendLayout();
            ((ISupportInitialize)(this.jTableMachineManager)).BeginInit();
            this.jViewPage2.SuspendLayout();
            this.jScrollView2.SuspendLayout();
            ((ISupportInitialize)(this.jTableDownloaded)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.jctctrlDownloadManagerTab);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(900, 45);
            this.panel1.TabIndex = 0;
            // 
            // jctctrlDownloadManagerTab
            // 
            this.jctctrlDownloadManagerTab.BackColor = Color.White;
            this.jctctrlDownloadManagerTab.Controls.Add(this.jctitemDownloading);
            this.jctctrlDownloadManagerTab.Controls.Add(this.jctitemDownloaded);
            this.jctctrlDownloadManagerTab.Controls.Add(this.jctitemMachineManager);
            this.jctctrlDownloadManagerTab.Dock = DockStyle.Top;
            this.jctctrlDownloadManagerTab.JTabItems.AddRange(new JCustomTabItem[] {
            this.jctitemDownloading,
            this.jctitemDownloaded,
            this.jctitemMachineManager});
            this.jctctrlDownloadManagerTab.Location = new Point(0, 0);
            this.jctctrlDownloadManagerTab.Name = "jctctrlDownloadManagerTab";
            this.jctctrlDownloadManagerTab.SelectedTabItem = null;
            this.jctctrlDownloadManagerTab.Size = new Size(900, 45);
            this.jctctrlDownloadManagerTab.TabIndex = 24;
            this.jctctrlDownloadManagerTab.Selected += new EventHandler<JCustomTabControlEventArgs>(this.jctctrlDownloadManagerTab_Selected);
            // 
            // jctitemDownloading
            // 
            this.jctitemDownloading.BackColor = Color.FromArgb(226, 227, 238);
            this.jctitemDownloading.BackgroundImages = new Image[3];
            this.jctitemDownloading.BorderColor = Color.FromArgb(180, 183, 212);
            this.jctitemDownloading.Cursor = Cursors.Hand;
            this.jctitemDownloading.CustomColor = Color.FromArgb(125, 125, 125);
            this.jctitemDownloading.Font = new Font("微软雅黑", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.jctitemDownloading.ForeColor = Color.FromArgb(125, 125, 125);
            this.jctitemDownloading.Image = null;
            this.jctitemDownloading.JCustomTabControl = this.jctctrlDownloadManagerTab;
            this.jctitemDownloading.Location = new Point(0, 1);
            this.jctitemDownloading.Name = "jctitemDownloading";
            this.jctitemDownloading.SelectedColor = Color.FromArgb(82, 149, 0);
            this.jctitemDownloading.Size = new Size(107, 45);
            this.jctitemDownloading.TabIndex = 1;
            this.jctitemDownloading.Text = "正在下载  ";
            // 
            // jctitemDownloaded
            // 
            this.jctitemDownloaded.BackColor = Color.FromArgb(226, 227, 238);
            this.jctitemDownloaded.BackgroundImages = new Image[3];
            this.jctitemDownloaded.BorderColor = Color.FromArgb(180, 183, 212);
            this.jctitemDownloaded.Cursor = Cursors.Hand;
            this.jctitemDownloaded.CustomColor = Color.FromArgb(125, 125, 125);
            this.jctitemDownloaded.Font = new Font("微软雅黑", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.jctitemDownloaded.ForeColor = Color.FromArgb(125, 125, 125);
            this.jctitemDownloaded.Image = null;
            this.jctitemDownloaded.JCustomTabControl = this.jctctrlDownloadManagerTab;
            this.jctitemDownloaded.Location = new Point(109, 1);
            this.jctitemDownloaded.Name = "jctitemDownloaded";
            this.jctitemDownloaded.SelectedColor = Color.FromArgb(82, 149, 0);
            this.jctitemDownloaded.Size = new Size(88, 45);
            this.jctitemDownloaded.TabIndex = 2;
            this.jctitemDownloaded.Text = "已完成 ";
            // 
            // jctitemMachineManager
            // 
            this.jctitemMachineManager.BackColor = Color.FromArgb(226, 227, 238);
            this.jctitemMachineManager.BackgroundImages = new Image[3];
            this.jctitemMachineManager.BorderColor = Color.FromArgb(180, 183, 212);
            this.jctitemMachineManager.Cursor = Cursors.Hand;
            this.jctitemMachineManager.CustomColor = Color.FromArgb(125, 125, 125);
            this.jctitemMachineManager.Font = new Font("微软雅黑", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.jctitemMachineManager.ForeColor = Color.FromArgb(125, 125, 125);
            this.jctitemMachineManager.Image = null;
            this.jctitemMachineManager.JCustomTabControl = this.jctctrlDownloadManagerTab;
            this.jctitemMachineManager.Location = new Point(199, 1);
            this.jctitemMachineManager.Name = "jctitemMachineManager";
            this.jctitemMachineManager.SelectedColor = Color.FromArgb(82, 149, 0);
            this.jctitemMachineManager.Size = new Size(99, 45);
            this.jctitemMachineManager.TabIndex = 3;
            this.jctitemMachineManager.Text = "机器管理";
            this.jctitemMachineManager.Visible = false;
            // 
            // jViewControl
            // 
            this.jViewControl.BackColor = Color.White;
            this.jViewControl.BorderStyle = BorderStyle.FixedSingle;
            this.jViewControl.Controls.Add(this.jViewPage3);
            this.jViewControl.Controls.Add(this.jViewPage2);
            this.jViewControl.Controls.Add(this.jViewPage1);
            this.jViewControl.Dock = DockStyle.Fill;
            this.jViewControl.Location = new Point(0, 45);
            this.jViewControl.Margin = new Padding(0);
            this.jViewControl.Name = "jViewControl";
            this.jViewControl.Pages.AddRange(new JViewPage[] {
            this.jViewPage1,
            this.jViewPage2,
            this.jViewPage3});
            this.jViewControl.SelectedIndex = 2;
            this.jViewControl.SelectedPage = this.jViewPage3;
            this.jViewControl.Size = new Size(900, 555);
            this.jViewControl.TabIndex = 3;
            // 
            // jViewPage1
            // 
            this.jViewPage1.BackColor = Color.White;
            this.jViewPage1.Controls.Add(this.jScrollView1);
            this.jViewPage1.Dock = DockStyle.Fill;
            this.jViewPage1.Location = new Point(0, 20);
            this.jViewPage1.Name = "jViewPage1";
            this.jViewPage1.Size = new Size(898, 533);
            this.jViewPage1.TabIndex = 2;
            // 
            // jScrollView1
            // 
            this.jScrollView1.AutoScroll = true;
            this.jScrollView1.BackColor = Color.FromArgb(247, 248, 250);
            this.jScrollView1.Controls.Add(this.jcboxSelectAll);
            this.jScrollView1.Controls.Add(this.jTableDownloading);
            this.jScrollView1.Dock = DockStyle.Fill;
            this.jScrollView1.Location = new Point(0, 0);
            this.jScrollView1.Margin = new Padding(0);
            this.jScrollView1.Name = "jScrollView1";
            this.jScrollView1.Size = new Size(898, 533);
            this.jScrollView1.TabIndex = 0;
            // 
            // jcboxSelectAll
            // 
            this.jcboxSelectAll.AutoSize = true;
            this.jcboxSelectAll.BackColor = Color.FromArgb(71, 178, 0);
            this.jcboxSelectAll.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.jcboxSelectAll.ForeColor = Color.White;
            this.jcboxSelectAll.Location = new Point(33, 6);
            this.jcboxSelectAll.Name = "jcboxSelectAll";
            this.jcboxSelectAll.Selectable = false;
            this.jcboxSelectAll.Size = new Size(56, 24);
            this.jcboxSelectAll.TabIndex = 3;
            this.jcboxSelectAll.Text = "全选";
            this.jcboxSelectAll.UseVisualStyleBackColor = false;
            this.jcboxSelectAll.Click += new EventHandler(this.jcboxSelectAll_Click);
            // 
            // jTableDownloading
            // 
            this.jTableDownloading.AllowUserToAddRows = false;
            this.jTableDownloading.AllowUserToDeleteRows = false;
            this.jTableDownloading.AllowUserToResizeRows = false;
            this.jTableDownloading.BackgroundColor = Color.White;
            this.jTableDownloading.BorderStyle = BorderStyle.None;
            this.jTableDownloading.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.jTableDownloading.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(72, 179, 1);
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 10.5F);
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.jTableDownloading.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.jTableDownloading.ColumnHeadersHeight = 30;
            this.jTableDownloading.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.jTableDownloading.Columns.AddRange(new DataGridViewColumn[] {
            this.clmID1,
            this.clmCheck1,
            this.clmName1,
            this.clmUpdateTime1,
            this.clmSize1,
            this.clmProgress,
            this.clmState1,
            this.clmSpeed1,
            this.clmOperation1,
            this.clmDelete1});
            this.jTableDownloading.Dock = DockStyle.Fill;
            this.jTableDownloading.GridColor = Color.FromArgb(224, 224, 224);
            this.jTableDownloading.Location = new Point(0, 0);
            this.jTableDownloading.Margin = new Padding(0);
            this.jTableDownloading.MultiSelect = false;
            this.jTableDownloading.Name = "jTableDownloading";
            this.jTableDownloading.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.ActiveCaption;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.jTableDownloading.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.jTableDownloading.RowHeadersVisible = false;
            this.jTableDownloading.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(249, 249, 249);
            this.jTableDownloading.RowTemplate.DefaultCellStyle.Font = new Font("宋体", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.jTableDownloading.RowTemplate.DefaultCellStyle.ForeColor = Color.FromArgb(100, 100, 100);
            this.jTableDownloading.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(231, 225, 196);
            this.jTableDownloading.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.FromArgb(100, 100, 100);
            this.jTableDownloading.RowTemplate.Height = 40;
            this.jTableDownloading.ScrollBars = ScrollBars.Vertical;
            this.jTableDownloading.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.jTableDownloading.Size = new Size(898, 533);
            this.jTableDownloading.TabIndex = 2;
            this.jTableDownloading.VirtualMode = true;
            this.jTableDownloading.CellDoubleClick += new DataGridViewCellEventHandler(this.jTableDownloading_CellDoubleClick);
            this.jTableDownloading.CellClick += new DataGridViewCellEventHandler(this.jTableDownloading_CellClick);
            this.jTableDownloading.DataError += new DataGridViewDataErrorEventHandler(this.jTableDownloading_DataError);
            this.jTableDownloading.DataSourceChanged_ += new EventHandler(this.jTableDownloading_DataSourceChanged_);
            // 
            // clmID1
            // 
            this.clmID1.DataPropertyName = "_ID";
            this.clmID1.HeaderText = "ID";
            this.clmID1.Name = "clmID1";
            this.clmID1.ReadOnly = true;
            this.clmID1.Resizable = DataGridViewTriState.False;
            this.clmID1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmID1.Visible = false;
            // 
            // clmCheck1
            // 
            this.clmCheck1.DataPropertyName = "_Check";
            this.clmCheck1.FalseValue = "0";
            this.clmCheck1.HeaderText = "";
            this.clmCheck1.Name = "clmCheck1";
            this.clmCheck1.ReadOnly = true;
            this.clmCheck1.Resizable = DataGridViewTriState.False;
            this.clmCheck1.TrueValue = "1";
            this.clmCheck1.Width = 80;
            // 
            // clmName1
            // 
            this.clmName1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.clmName1.DataPropertyName = "_Name";
            dataGridViewCellStyle3.Font = new Font("微软雅黑", 9.5F);
            this.clmName1.DefaultCellStyle = dataGridViewCellStyle3;
            this.clmName1.HeaderText = "资源名称";
            this.clmName1.Name = "clmName1";
            this.clmName1.ReadOnly = true;
            this.clmName1.Resizable = DataGridViewTriState.True;
            // 
            // clmUpdateTime1
            // 
            this.clmUpdateTime1.DataPropertyName = "_AddTime";
            this.clmUpdateTime1.HeaderText = "更新日期";
            this.clmUpdateTime1.Name = "clmUpdateTime1";
            this.clmUpdateTime1.ReadOnly = true;
            this.clmUpdateTime1.Resizable = DataGridViewTriState.False;
            this.clmUpdateTime1.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // clmSize1
            // 
            this.clmSize1.DataPropertyName = "_FileSize";
            this.clmSize1.HeaderText = "大小       ";
            this.clmSize1.Name = "clmSize1";
            this.clmSize1.ReadOnly = true;
            this.clmSize1.Resizable = DataGridViewTriState.False;
            this.clmSize1.SortMode = DataGridViewColumnSortMode.Automatic;
            this.clmSize1.Width = 80;
            // 
            // clmProgress
            // 
            this.clmProgress.DataPropertyName = "_Progress";
            this.clmProgress.HeaderText = "进度";
            this.clmProgress.Name = "clmProgress";
            this.clmProgress.ReadOnly = true;
            this.clmProgress.Resizable = DataGridViewTriState.False;
            this.clmProgress.SortMode = DataGridViewColumnSortMode.Automatic;
            this.clmProgress.Visible = false;
            // 
            // clmState1
            // 
            this.clmState1.DataPropertyName = "_State";
            this.clmState1.HeaderText = "状态";
            this.clmState1.Name = "clmState1";
            this.clmState1.ReadOnly = true;
            this.clmState1.Resizable = DataGridViewTriState.False;
            this.clmState1.Width = 110;
            // 
            // clmSpeed1
            // 
            this.clmSpeed1.DataPropertyName = "_DownloadSpeed";
            this.clmSpeed1.HeaderText = "速度";
            this.clmSpeed1.Name = "clmSpeed1";
            this.clmSpeed1.ReadOnly = true;
            this.clmSpeed1.Resizable = DataGridViewTriState.False;
            this.clmSpeed1.SortMode = DataGridViewColumnSortMode.Automatic;
            this.clmSpeed1.Width = 80;
            // 
            // clmOperation1
            // 
            this.clmOperation1.DataPropertyName = "_State";
            this.clmOperation1.HeaderText = "操作";
            this.clmOperation1.Name = "clmOperation1";
            this.clmOperation1.ReadOnly = true;
            this.clmOperation1.Resizable = DataGridViewTriState.False;
            this.clmOperation1.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // clmDelete1
            // 
            this.clmDelete1.HeaderText = "取消";
            this.clmDelete1.Name = "clmDelete1";
            this.clmDelete1.ReadOnly = true;
            this.clmDelete1.Resizable = DataGridViewTriState.False;
            this.clmDelete1.Width = 80;
            // 
            // jViewPage3
            // 
            this.jViewPage3.Controls.Add(this.tableLayoutPanel);
            this.jViewPage3.Dock = DockStyle.Fill;
            this.jViewPage3.Location = new Point(0, 20);
            this.jViewPage3.Name = "jViewPage3";
            this.jViewPage3.Size = new Size(898, 533);
            this.jViewPage3.TabIndex = 4;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.plDiskInfo, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.jScrollView3, 0, 1);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new Size(898, 533);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // plDiskInfo
            // 
            this.plDiskInfo.BackColor = Color.FromArgb(249, 249, 249);
            this.plDiskInfo.Controls.Add(this.diskInfoView);
            this.plDiskInfo.Dock = DockStyle.Fill;
            this.plDiskInfo.Location = new Point(0, 0);
            this.plDiskInfo.Margin = new Padding(0);
            this.plDiskInfo.Name = "plDiskInfo";
            this.plDiskInfo.Size = new Size(898, 100);
            this.plDiskInfo.TabIndex = 0;
            // 
            // jScrollView3
            // 
            this.jScrollView3.AutoScroll = true;
            this.jScrollView3.BackColor = Color.FromArgb(247, 248, 250);
            this.jScrollView3.Controls.Add(this.jcboxSelectAllManager);
            this.jScrollView3.Controls.Add(this.jTableMachineManager);
            this.jScrollView3.Dock = DockStyle.Fill;
            this.jScrollView3.Location = new Point(0, 100);
            this.jScrollView3.Margin = new Padding(0);
            this.jScrollView3.Name = "jScrollView3";
            this.jScrollView3.Size = new Size(898, 433);
            this.jScrollView3.TabIndex = 1;
            // 
            // jcboxSelectAllManager
            // 
            this.jcboxSelectAllManager.AutoSize = true;
            this.jcboxSelectAllManager.BackColor = Color.FromArgb(71, 178, 0);
            this.jcboxSelectAllManager.Font = new Font("微软雅黑", 9.75F);
            this.jcboxSelectAllManager.ForeColor = Color.White;
            this.jcboxSelectAllManager.Location = new Point(33, 6);
            this.jcboxSelectAllManager.Name = "jcboxSelectAllManager";
            this.jcboxSelectAllManager.Selectable = false;
            this.jcboxSelectAllManager.Size = new Size(54, 23);
            this.jcboxSelectAllManager.TabIndex = 4;
            this.jcboxSelectAllManager.Text = "全选";
            this.jcboxSelectAllManager.UseVisualStyleBackColor = false;
            this.jcboxSelectAllManager.Click += new EventHandler(this.jcboxSelectAllManager_Click);
            // 
            // jTableMachineManager
            // 
            this.jTableMachineManager.AllowUserToAddRows = false;
            this.jTableMachineManager.AllowUserToDeleteRows = false;
            this.jTableMachineManager.AllowUserToResizeRows = false;
            this.jTableMachineManager.BackgroundColor = Color.White;
            this.jTableMachineManager.BorderStyle = BorderStyle.None;
            this.jTableMachineManager.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = Color.White;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.jTableMachineManager.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.jTableMachineManager.ColumnHeadersHeight = 30;
            this.jTableMachineManager.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.jTableMachineManager.Columns.AddRange(new DataGridViewColumn[] {
            this.clmID3,
            this.clmCheck3,
            this.clmName,
            this.clmMachinePath,
            this.clmUpdateTime3,
            this.clmSize3,
            this.clmState3,
            this.clmDelete3});
            this.jTableMachineManager.Dock = DockStyle.Fill;
            this.jTableMachineManager.GridColor = Color.FromArgb(224, 224, 224);
            this.jTableMachineManager.Location = new Point(0, 0);
            this.jTableMachineManager.Margin = new Padding(0);
            this.jTableMachineManager.MultiSelect = false;
            this.jTableMachineManager.Name = "jTableMachineManager";
            this.jTableMachineManager.ReadOnly = true;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Control;
            dataGridViewCellStyle5.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.jTableMachineManager.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.jTableMachineManager.RowHeadersVisible = false;
            this.jTableMachineManager.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(249, 249, 249);
            this.jTableMachineManager.RowTemplate.DefaultCellStyle.Font = new Font("宋体", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.jTableMachineManager.RowTemplate.DefaultCellStyle.ForeColor = Color.FromArgb(100, 100, 100);
            this.jTableMachineManager.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(231, 225, 196);
            this.jTableMachineManager.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.FromArgb(100, 100, 100);
            this.jTableMachineManager.RowTemplate.Height = 40;
            this.jTableMachineManager.ScrollBars = ScrollBars.Vertical;
            this.jTableMachineManager.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.jTableMachineManager.Size = new Size(898, 433);
            this.jTableMachineManager.TabIndex = 3;
            this.jTableMachineManager.VirtualMode = true;
            this.jTableMachineManager.CellClick += new DataGridViewCellEventHandler(this.jTableMachineManager_CellClick);
            this.jTableMachineManager.DataError += new DataGridViewDataErrorEventHandler(this.jTableMachineManager_DataError);
            this.jTableMachineManager.DataSourceChanged_ += new EventHandler(this.jTableMachineManager_DataSourceChanged_);
            // 
            // jViewPage2
            // 
            this.jViewPage2.Controls.Add(this.jScrollView2);
            this.jViewPage2.Dock = DockStyle.Fill;
            this.jViewPage2.Location = new Point(0, 20);
            this.jViewPage2.Name = "jViewPage2";
            this.jViewPage2.Size = new Size(898, 533);
            this.jViewPage2.TabIndex = 3;
            // 
            // jScrollView2
            // 
            this.jScrollView2.AutoScroll = true;
            this.jScrollView2.BackColor = Color.FromArgb(247, 248, 250);
            this.jScrollView2.Controls.Add(this.jcboxSelectAlled);
            this.jScrollView2.Controls.Add(this.jTableDownloaded);
            this.jScrollView2.Dock = DockStyle.Fill;
            this.jScrollView2.Location = new Point(0, 0);
            this.jScrollView2.Margin = new Padding(0);
            this.jScrollView2.Name = "jScrollView2";
            this.jScrollView2.Size = new Size(898, 533);
            this.jScrollView2.TabIndex = 1;
            // 
            // jcboxSelectAlled
            // 
            this.jcboxSelectAlled.AutoSize = true;
            this.jcboxSelectAlled.BackColor = Color.FromArgb(71, 178, 0);
            this.jcboxSelectAlled.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.jcboxSelectAlled.ForeColor = Color.White;
            this.jcboxSelectAlled.Location = new Point(33, 6);
            this.jcboxSelectAlled.Name = "jcboxSelectAlled";
            this.jcboxSelectAlled.Selectable = false;
            this.jcboxSelectAlled.Size = new Size(56, 24);
            this.jcboxSelectAlled.TabIndex = 4;
            this.jcboxSelectAlled.Text = "全选";
            this.jcboxSelectAlled.UseVisualStyleBackColor = false;
            this.jcboxSelectAlled.Click += new EventHandler(this.jcboxSelectAlled_Click);
            // 
            // jTableDownloaded
            // 
            this.jTableDownloaded.AllowUserToAddRows = false;
            this.jTableDownloaded.AllowUserToDeleteRows = false;
            this.jTableDownloaded.AllowUserToResizeRows = false;
            this.jTableDownloaded.BackgroundColor = Color.White;
            this.jTableDownloaded.BorderStyle = BorderStyle.None;
            this.jTableDownloaded.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = SystemColors.ActiveCaption;
            dataGridViewCellStyle6.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = Color.White;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.ControlDark;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.jTableDownloaded.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.jTableDownloaded.ColumnHeadersHeight = 30;
            this.jTableDownloaded.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.jTableDownloaded.Columns.AddRange(new DataGridViewColumn[] {
            this.clmID2,
            this.clmCheck2,
            this.clmName2,
            this.clmUpdateTime2,
            this.clmSize2,
            this.clmState2,
            this.clmOperation2,
            this.clmDelete2});
            this.jTableDownloaded.Dock = DockStyle.Fill;
            this.jTableDownloaded.GridColor = Color.FromArgb(224, 224, 224);
            this.jTableDownloaded.Location = new Point(0, 0);
            this.jTableDownloaded.Margin = new Padding(0);
            this.jTableDownloaded.MultiSelect = false;
            this.jTableDownloaded.Name = "jTableDownloaded";
            this.jTableDownloaded.ReadOnly = true;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = SystemColors.Control;
            dataGridViewCellStyle7.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
            this.jTableDownloaded.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.jTableDownloaded.RowHeadersVisible = false;
            this.jTableDownloaded.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(249, 249, 249);
            this.jTableDownloaded.RowTemplate.DefaultCellStyle.Font = new Font("宋体", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.jTableDownloaded.RowTemplate.DefaultCellStyle.ForeColor = Color.FromArgb(100, 100, 100);
            this.jTableDownloaded.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(231, 225, 196);
            this.jTableDownloaded.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.FromArgb(100, 100, 100);
            this.jTableDownloaded.RowTemplate.Height = 40;
            this.jTableDownloaded.ScrollBars = ScrollBars.Vertical;
            this.jTableDownloaded.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.jTableDownloaded.Size = new Size(898, 533);
            this.jTableDownloaded.TabIndex = 3;
            this.jTableDownloaded.VirtualMode = true;
            this.jTableDownloaded.CellDoubleClick += new DataGridViewCellEventHandler(this.jTableDownloaded_CellDoubleClick);
            this.jTableDownloaded.CellContextMenuStripNeeded += new DataGridViewCellContextMenuStripNeededEventHandler(this.jTableDownloaded_CellContextMenuStripNeeded);
            this.jTableDownloaded.CellClick += new DataGridViewCellEventHandler(this.jTableDownloaded_CellClick);
            this.jTableDownloaded.DataError += new DataGridViewDataErrorEventHandler(this.jTableDownloaded_DataError);
            this.jTableDownloaded.DataSourceChanged_ += new EventHandler(this.jTableDownloaded_DataSourceChanged_);
            // 
            // clmID2
            // 
            this.clmID2.DataPropertyName = "_ID";
            this.clmID2.HeaderText = "ID";
            this.clmID2.Name = "clmID2";
            this.clmID2.ReadOnly = true;
            this.clmID2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmID2.Visible = false;
            // 
            // clmCheck2
            // 
            this.clmCheck2.DataPropertyName = "_Check";
            this.clmCheck2.FalseValue = "0";
            this.clmCheck2.HeaderText = "";
            this.clmCheck2.Name = "clmCheck2";
            this.clmCheck2.ReadOnly = true;
            this.clmCheck2.Resizable = DataGridViewTriState.False;
            this.clmCheck2.TrueValue = "1";
            this.clmCheck2.Width = 80;
            // 
            // clmName2
            // 
            this.clmName2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.clmName2.DataPropertyName = "_Name";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.Font = new Font("微软雅黑", 9.5F);
            this.clmName2.DefaultCellStyle = dataGridViewCellStyle8;
            this.clmName2.HeaderText = "资源名称";
            this.clmName2.Name = "clmName2";
            this.clmName2.ReadOnly = true;
            this.clmName2.Resizable = DataGridViewTriState.True;
            // 
            // clmUpdateTime2
            // 
            this.clmUpdateTime2.DataPropertyName = "_AddTime";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.clmUpdateTime2.DefaultCellStyle = dataGridViewCellStyle9;
            this.clmUpdateTime2.HeaderText = "更新日期";
            this.clmUpdateTime2.Name = "clmUpdateTime2";
            this.clmUpdateTime2.ReadOnly = true;
            this.clmUpdateTime2.Resizable = DataGridViewTriState.False;
            this.clmUpdateTime2.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // clmSize2
            // 
            this.clmSize2.DataPropertyName = "_FileSize";
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.clmSize2.DefaultCellStyle = dataGridViewCellStyle10;
            this.clmSize2.HeaderText = "大小       ";
            this.clmSize2.Name = "clmSize2";
            this.clmSize2.ReadOnly = true;
            this.clmSize2.Resizable = DataGridViewTriState.False;
            this.clmSize2.SortMode = DataGridViewColumnSortMode.Automatic;
            this.clmSize2.Width = 80;
            // 
            // clmState2
            // 
            this.clmState2.DataPropertyName = "_State";
            this.clmState2.HeaderText = "状态";
            this.clmState2.Name = "clmState2";
            this.clmState2.ReadOnly = true;
            this.clmState2.Resizable = DataGridViewTriState.False;
            this.clmState2.SortMode = DataGridViewColumnSortMode.Automatic;
            this.clmState2.Width = 110;
            // 
            // clmOperation2
            // 
            this.clmOperation2.DataPropertyName = "_State";
            this.clmOperation2.HeaderText = "操作";
            this.clmOperation2.Name = "clmOperation2";
            this.clmOperation2.ReadOnly = true;
            this.clmOperation2.Resizable = DataGridViewTriState.False;
            this.clmOperation2.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // clmDelete2
            // 
            this.clmDelete2.HeaderText = "删除";
            this.clmDelete2.Name = "clmDelete2";
            this.clmDelete2.ReadOnly = true;
            this.clmDelete2.Resizable = DataGridViewTriState.False;
            this.clmDelete2.Width = 80;
            // 
            // diskInfoView
            // 
            this.diskInfoView.Anchor = AnchorStyles.Top;
            this.diskInfoView.AutoSize = true;
            this.diskInfoView.BackColor = Color.FromArgb(249, 249, 249);
            this.diskInfoView.Location = new Point(159, 0);
            this.diskInfoView.Name = "diskInfoView";
            this.diskInfoView.Size = new Size(570, 100);
            this.diskInfoView.TabIndex = 0;
            // 
            // clmID3
            // 
            this.clmID3.DataPropertyName = "_ID";
            this.clmID3.HeaderText = "ID";
            this.clmID3.Name = "clmID3";
            this.clmID3.ReadOnly = true;
            this.clmID3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmID3.Visible = false;
            // 
            // clmCheck3
            // 
            this.clmCheck3.DataPropertyName = "_Check";
            this.clmCheck3.FalseValue = "0";
            this.clmCheck3.HeaderText = "";
            this.clmCheck3.Name = "clmCheck3";
            this.clmCheck3.ReadOnly = true;
            this.clmCheck3.Resizable = DataGridViewTriState.False;
            this.clmCheck3.TrueValue = "1";
            this.clmCheck3.Width = 80;
            // 
            // clmName
            // 
            this.clmName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.clmName.DataPropertyName = "_Name";
            this.clmName.HeaderText = "资源名称";
            this.clmName.MinimumWidth = 100;
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            this.clmName.Resizable = DataGridViewTriState.True;
            // 
            // clmMachinePath
            // 
            this.clmMachinePath.DataPropertyName = "_MachinePath";
            this.clmMachinePath.HeaderText = "机器路径";
            this.clmMachinePath.MinimumWidth = 100;
            this.clmMachinePath.Name = "clmMachinePath";
            this.clmMachinePath.ReadOnly = true;
            this.clmMachinePath.Resizable = DataGridViewTriState.False;
            this.clmMachinePath.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmMachinePath.Width = 180;
            // 
            // clmUpdateTime3
            // 
            this.clmUpdateTime3.DataPropertyName = "_DownloadTime";
            this.clmUpdateTime3.HeaderText = "下载日期";
            this.clmUpdateTime3.Name = "clmUpdateTime3";
            this.clmUpdateTime3.ReadOnly = true;
            this.clmUpdateTime3.Resizable = DataGridViewTriState.False;
            this.clmUpdateTime3.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // clmSize3
            // 
            this.clmSize3.DataPropertyName = "_Size";
            this.clmSize3.HeaderText = "大小       ";
            this.clmSize3.Name = "clmSize3";
            this.clmSize3.ReadOnly = true;
            this.clmSize3.Resizable = DataGridViewTriState.False;
            this.clmSize3.SortMode = DataGridViewColumnSortMode.Automatic;
            this.clmSize3.Width = 80;
            // 
            // clmState3
            // 
            this.clmState3.DataPropertyName = "_State";
            this.clmState3.HeaderText = "状态";
            this.clmState3.Name = "clmState3";
            this.clmState3.ReadOnly = true;
            this.clmState3.Resizable = DataGridViewTriState.False;
            this.clmState3.SortMode = DataGridViewColumnSortMode.Automatic;
            this.clmState3.Width = 110;
            // 
            // clmDelete3
            // 
            this.clmDelete3.HeaderText = "删除";
            this.clmDelete3.Name = "clmDelete3";
            this.clmDelete3.ReadOnly = true;
            this.clmDelete3.Resizable = DataGridViewTriState.False;
            this.clmDelete3.Width = 80;
            // 
            // DownloadManagerView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.jViewControl);
            this.Controls.Add(this.panel1);
            this.Name = "DownloadManagerView";
            this.Size = new Size(900, 600);
            this.panel1.ResumeLayout(false);
            this.jctctrlDownloadManagerTab.ResumeLayout(false);
            this.jViewControl.ResumeLayout(false);
            this.jViewPage1.ResumeLayout(false);
            this.jScrollView1.ResumeLayout(false);
            this.jScrollView1.PerformLayout();
            ((ISupportInitialize)(this.jTableDownloading)).EndInit();
            this.jViewPage3.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.plDiskInfo.ResumeLayout(false);
            this.plDiskInfo.PerformLayout();
            this.jScrollView3.ResumeLayout(false);
            this.jScrollView3.PerformLayout();
            ((ISupportInitialize)(this.jTableMachineManager)).EndInit();
            this.jViewPage2.ResumeLayout(false);
            this.jScrollView2.ResumeLayout(false);
            this.jScrollView2.PerformLayout();
            ((ISupportInitialize)(this.jTableDownloaded)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
