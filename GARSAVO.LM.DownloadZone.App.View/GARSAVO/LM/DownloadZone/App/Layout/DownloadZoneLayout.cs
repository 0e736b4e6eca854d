/*
 * Connects USB device events to the download-zone views. UsbMonitor starts the listener and
 * subscribes two handlers: on drive arrival the device becomes the current one, the environment
 * model follows it, resource managers are set up and, for some model aliases, the download
 * assistant lists are loaded, the AutoJumpToDownloadAssinstant event is raised and an update check
 * may run on a background thread. On removal of the current device, copies are cancelled, the
 * views are reset and the first remaining device is taken over the same way. The handlers share
 * static state in CopyManager, LMSysEnvironment and DownloadAssistantManager. They marshal view
 * updates through Invoke. AutoSelectLearningRecesourcePage raises an isAutoJump flag that the
 * page-selection handler reads.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZViewControl;
using GARSAVO.LM.Controls.CustomControls.ZViewControl.EventArguments;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using GARSAVO.LM.Controls.UserControls.ZWaiting;
using GARSAVO.LM.Devices;
using GARSAVO.LM.Devices.EventArguments;
using GARSAVO.LM.Devices.USBDevices;
using GARSAVO.LM.DownloadZone.App.View.DownloadAssistant;
using GARSAVO.LM.DownloadZone.App.View.DownloadManagers;
using GARSAVO.LM.DownloadZone.App.View.HomePage;
using GARSAVO.LM.DownloadZone.App.View.LearningResource;
using GARSAVO.LM.DownloadZone.Core.Copy;
using GARSAVO.LM.DownloadZone.Core.DownloadAssistant;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.AppAuxiliaryModules.MainFormAuxiliaryModules;
using GARSAVO.LM.DownloadZone.App.View;

namespace GARSAVO.LM.DownloadZone.App.Layout
{
    /// <summary>
    /// 电子发布系统内容区域的布局类
    /// </summary>
    public partial class DownloadZoneLayout : UserControl
    {
        #region 构造函数

        /// <summary>
        /// 构造函数初始化
        /// </summary>
        public DownloadZoneLayout()
        {
            // Builds four pages inside jvectrlDownloadZone, added to Pages in the order home,
            // learning resource, download assistant, download manager; the index cases in
            // jvectrlDownloadZone_Selected rely on that order (0 to 3).
            InitializeComponent();
        }

        #endregion

        #region USB监控

        /// <summary>
        /// 激活USB监控功能
        /// </summary>
        public void UsbMonitor()
        {
            // 激活USB监控系统
            USBListener.Monitor();

            // Call UsbMonitor once: a second call would start the timer again and add both
            // handlers again, so each USB event would then run its handler twice.
            homePageView.InitializeSystemTimer();

            // 绑定USB设备驱动插入的事件
            USBDeviceManager.DriveArrival += USBDeviceManager_DriveArrival;

            // 绑定USB设备驱动完成拔除的事件
            USBDeviceManager.DeviceRemoveComplete += USBDeviceManager_DeviceRemoveComplete;
        }

        /// <summary>
        /// Parameterless delegate that wraps the lambdas passed to Invoke, because Invoke takes a
        /// Delegate and a bare lambda has no delegate type of its own.
        /// </summary>
        private delegate void CustomAction();

        /// <summary>
        /// USB 设备完全被拔除后发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void USBDeviceManager_DeviceRemoveComplete(object sender, DeviceEventArgs e)
        {
            // The empty catch at the end discards every exception thrown here, so a failure
            // part-way keeps the steps already done and skips the rest without any log.
            try
            {
                // 如果正在弹出下载教材是个较长的过程
                // 故拔除教学助手设备时，如果下载教材正在弹出数据，则先关闭弹出的教材增量列表
                if (JCustomMessageBox.jCustomMessageBox.Visible && JCustomMessageBox.jCustomMessageBox.messageText.StartsWith("您的下载助手资料超过"))
                    JCustomMessageBox.jCustomMessageBox.Close();

                // Pumps pending messages of the calling thread so the close just requested can be
                // processed before the removal work goes on.
                Application.DoEvents();

                // 拔掉的USB设备正是当前操作的USB设备
                if (CopyManager.CurrentDeviceID.CompareTo(e.Device.ID) == 0)
                {
                    // Cleared first; the loop below sets it again only if another device is found,
                    // and while it stays empty the arrival handler will accept whichever device
                    // arrives next.
                    CopyManager.CurrentDeviceID = string.Empty;

                    // 如果有设备正在进行复制
                    if (CopyManager.IsCopying)
                    {
                        // 则取消所有正在进行的复制工作
                        CopyManager.CancelAllCopy();
                    }

                    // 更新UI
                    this.FindForm().Invoke(new CustomAction(() =>
                    {
                        // 更新状态栏机器状态
                        CustomStatusBar.StatusBar.SetCopyingImage(false);

                        // 移除工具条
                        downloadAssistantView.RemoveAssistantRecource(e.Device as USBDevice);
                        downloadAssistantView.Refresh();

                        // 下载管理
                        downloadManagerView.RevertDownloadedState();
                        downloadManagerView.Refresh();

                        learningResourceView.Refresh();

                        // 隐藏右侧教学机资源操作面板
                        downloadManagerView.jctitemMachineManager.Visible = false;
                        // The machine manager tab has just been hidden, so the tab strip is moved
                        // to the downloaded tab rather than left on a tab that is no longer
                        // visible.
                        downloadManagerView.jctctrlDownloadManagerTab.SelectedTabItem = downloadManagerView.jctitemDownloaded;

                        // 开放机型切换
                        homePageView.modelSelectionView.IsAbleSelect = true;

                    }));

                    // 如果系统字典中还存在其他USB设备
                    if (USBDeviceManager.DriveDictionary != null)
                    {
                        // Only one remaining device is taken over: the break at the end of the
                        // loop body leaves after the first key.
                        foreach (string deviceID in USBDeviceManager.DriveDictionary.Keys)
                        {
                            USBDevice usbDevice = USBDeviceManager.DriveDictionary[deviceID].Device as USBDevice;

                            // 不使用同一台设备，设置当前设备操作为其中一台设备
                            if (!usbDevice.Model.Alias.Equals(LMSysEnvironment.CurrentModelName))
                            {

                                // Runs on the form's thread because it reloads home page
                                // resources; updating CurrentModelName here also changes what
                                // later alias comparisons in both handlers are made against.
                                this.FindForm().Invoke(new CustomAction(() =>
                                    {
                                        LMSysEnvironment.CurrentModelID = usbDevice.Model.ID;
                                        LMSysEnvironment.CurrentModelName = usbDevice.Model.Alias;
                                        homePageView.LoadCurrentMachineResource(usbDevice.Model.ID);
                                        homePageView.modelSelectionView.ShowModel();
                                    }));
                            }

                            // Set before InitializeDeviceResourceManagers, which receives the same
                            // device.
                            CopyManager.CurrentDeviceID = usbDevice.ID;

                            // 重新初始化小帮手工具该设备的数据
                            CopyManager.InitializeDeviceResourceManagers(usbDevice as USBDevice);

                            // Captured by the UI lambda and the update thread below; it becomes
                            // true only for the aliases in the grouped case.
                            bool isHaveAssistantManager = false;

                            // "H2", "H3" and any alias not listed leave the flag false. The seven
                            // grouped aliases set up the assistant manager: for example "H7" sets
                            // CurrentDeviceID and UsbDevice, loads both lists and sets the flag,
                            // while "H3" does none of this.
                            switch (usbDevice.Model.Alias)
                            {
                                case "H2":
                                    break;
                                case "H3":
                                    break;
                                case "H3(1.0)":
                                case "E50":
                                case "T2000":
                                case "H6":
                                case "H3(2.0)":
                                case "H7":
                                case "T2000(2.0)": 
                                {
                                  // The device ID and the device are stored on
                                  // DownloadAssistantManager before its two list initializers run;
                                  // each initializer is also passed the device.
                                  DownloadAssistantManager.CurrentDeviceID = usbDevice.ID;
                                  DownloadAssistantManager.UsbDevice = usbDevice;

                                  DownloadAssistantManager.InitializeDADownloadList(usbDevice);
                                  DownloadAssistantManager.InitializeDAResourceList(usbDevice);
                                  isHaveAssistantManager = true;
                                  break;
                                }
                            }


                            // 通知资源拔出事件
                            this.Invoke(new CustomAction(() =>
                            {
                                // 重新比对已下载和拔掉下载目录
                                downloadManagerView.ConformityDownloadedState();

                                // 显示右侧教学机资源操作面板
                                downloadManagerView.jctitemMachineManager.Visible = true;

                                // 锁定机型切换
                                homePageView.modelSelectionView.IsAbleSelect = false;

                                // Raised inside the Invoke, so subscribers run on the form's
                                // thread; they receive null as the event arguments.
                                if (isHaveAssistantManager)
                                    OnAutoJumpToDownloadAssinstant(null);
                            }));

                            // The update check runs only for a device whose system drive is
                            // flagged as a system drive and whose model has the assistant manager.
                            if (usbDevice.SystemDrive.IsSystemDrive && isHaveAssistantManager)
                            {
                                // A background thread keeps the query and any update from holding
                                // up this handler; IsBackground means it does not keep the process
                                // alive at exit.
                                new System.Threading.Thread(delegate()
                                                                {
                                                                    // The day count chooses the path: 1 or more asks the
                                                                    // user, -1 updates without asking, and 0 or any
                                                                    // other negative skips the update. For example 5
                                                                    // shows the prompt with 5 in it, and OK leads to an
                                                                    // update.
                                                                    int updateDay =
                                                                        DownloadAssistantManager.
                                                                            GetDltUpdateDays();//调用小帮手接口获取是否应该更新本机资料的相关信息

                                                                    bool isUpdate = false;

                                                                    if (updateDay >= 1)
                                                                    {
                                                                        // The dialog text begins with the same prefix that
                                                                        // DeviceRemoveComplete looks for, which is how a
                                                                        // removal finds and closes this prompt while it is
                                                                        // still open.
                                                                        if (DialogResult.OK ==
                                                                             JCustomMessageBox.ShowDialog(
                                                                                 string.Format(
                                                                                     "您的下载助手资料超过 {0} 天未更新，是否立即更新？（建议立即更新）", updateDay),
                                                                                 MessageBoxIcon.Question))
                                                                        {
                                                                            isUpdate = true;
                                                                        }
                                                                    }
                                                                    else if (updateDay.Equals(-1))
                                                                    {
                                                                        isUpdate = true;
                                                                    }

                                                                    if (isUpdate)
                                                                    {
                                                                        WaitingHelper.Start("正在更新", FindForm());
                                                                        // Errors from the update are swallowed, so control
                                                                        // always reaches the WaitingHelper.End call below.
                                                                        try
                                                                        {
                                                                            DownloadAssistantManager.
                                                                                UpdateMachineResourceList();
                                                                        }
                                                                        catch
                                                                        {
                                                                        }
                                                                    }

                                                                    WaitingHelper.End();
                                                                }) {IsBackground = true}.Start();
                            }

                            // Stops after the first remaining device has been made current.
                            break;
                        }
                    }
                }

                // Runs whether or not the removed device was the current one; the USB icon is
                // turned off only when no drives remain in the dictionary.
                if (USBDeviceManager.DriveDictionary == null || USBDeviceManager.DriveDictionary.Count==0)
                {
                   CustomStatusBar.StatusBar.SetUsbImage(false);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// USB设备下的盘符设备插入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void USBDeviceManager_DriveArrival(object sender, DriveEvnetArgs e)
        {
            // Waits 2 s on the thread that raised the event before doing anything; a copy in
            // progress then makes the arrival be ignored completely.
            System.Threading.Thread.Sleep(2000);

            // 如果正在进行复制则不执行以下操作
            if (CopyManager.IsCopying)
                return;

            // Failures below are logged with their stack trace only and nothing is rethrown.
            try
            {
                USBDevice usbDevice = e.Drive.Device as USBDevice;

                // Drives whose device is not a USBDevice are ignored.
                if (usbDevice == null)
                    return;

                // Work waits until the last drive of a device has arrived: if the device reports 2
                // drives and only 1 is known, this event returns and the second arrival carries
                // on.
                int count = CYUsbManager.GetDevicesCount(usbDevice.ID);

                if (usbDevice.DriveDictionary.Count < count)
                    return;

                // The break at the end of the matching branch means at most one drive of the
                // device is handled per event.
                foreach (string name in usbDevice.DriveDictionary.Keys)
                {
                    USBDevice device = usbDevice.DriveDictionary[name].Device as USBDevice;

                    // Accepts the device when none is current or when it is the current one; a
                    // different device arriving while one is current is skipped.
                    if (CopyManager.CurrentDeviceID == string.Empty || device.ID.CompareTo(CopyManager.CurrentDeviceID) == 0)
                    {
                        // UI更新 设备插入
                        this.FindForm().Invoke(new CustomAction(() =>
                        {
                            CustomStatusBar.StatusBar.SetUsbImage(true);
                        }));

                        // A drive with no model is passed over and the loop moves on to the next
                        // drive.
                        if (device.Model != null)
                        {
                            // 如果插入的设备型号同当前操作的设备型号不一样，则修改状态(说明插入了一台新的设备)
                            if (!device.Model.Alias.Equals(LMSysEnvironment.CurrentModelName))
                            {
                                this.FindForm().Invoke(new CustomAction(() =>
                                {
                                    LMSysEnvironment.CurrentModelID = device.Model.ID;
                                    LMSysEnvironment.CurrentModelName = device.Model.Alias;
                                    homePageView.LoadCurrentMachineResource(device.Model.ID);
                                    homePageView.modelSelectionView.ShowModel();
                                }));
                            }

                            // Takes the ID from the arriving drive's DeviceID rather than from
                            // device.ID.
                            CopyManager.CurrentDeviceID = e.Drive.DeviceID;
                            // 重新初始化小帮手工具该设备的数据
                            CopyManager.InitializeDeviceResourceManagers(device);

                            // Polls every 200 ms until the home page sets isGuessEnd, with no
                            // timeout; this thread stays blocked for as long as the flag is false.
                            while (!homePageView.isGuessEnd)
                            {
                                System.Threading.Thread.Sleep(200);
                            }
                            // Another fixed 2 s pause, so handling takes at least 4 s after the
                            // arrival even when isGuessEnd is already true.
                            System.Threading.Thread.Sleep(2000);

                            bool isHaveAssistantManager = false;

                            switch (device.Model.Alias)
                            {
                                case "H2":
                                    break;
                                case "H3":
                                    break;
                                case "H3(1.0)":
                                case "E50":
                                case "T2000":
                                case "H6":
                                case "H3(2.0)":
                                case "H7":
                                case "T2000(2.0)":
                                    {
                                        // Here the ID and the list inputs come from e.Drive, while
                                        // UsbDevice is set from the looped device.
                                        DownloadAssistantManager.CurrentDeviceID = e.Drive.DeviceID;
                                        DownloadAssistantManager.UsbDevice = device;
                                        DownloadAssistantManager.InitializeDADownloadList(e.Drive.Device as USBDevice);
                                        DownloadAssistantManager.InitializeDAResourceList(e.Drive.Device as USBDevice);
                                        isHaveAssistantManager = true;
                                        break;
                                    }
                            }

                            // UI更新 重新比对已下载和拔掉下载目录 开启“下载教材/下载课件”的角标
                            this.FindForm().Invoke(new CustomAction(() =>
                            {
                                // 重新比对已下载和拔掉下载目录
                                downloadManagerView.ConformityDownloadedState();

                                // 显示右侧教学机资源操作面板
                                downloadManagerView.jctitemMachineManager.Visible = true;

                                // 锁定机型切换
                                homePageView.modelSelectionView.IsAbleSelect = false;

                                // Same steps as in the removal handler: recompare downloads, show
                                // the machine panel, lock model switching, then raise the
                                // auto-jump event for assistant models.
                                if(isHaveAssistantManager)
                                    OnAutoJumpToDownloadAssinstant(null);
                            }));

                            // Same update check as in the removal handler, except that
                            // WaitingHelper.End is called only when an update was started.
                            if (device.SystemDrive.IsSystemDrive && isHaveAssistantManager)
                            {
                                new System.Threading.Thread(delegate()
                                                                {
                                                                    int updateDay =
                                                                        DownloadAssistantManager.
                                                                            GetDltUpdateDays();//调用小帮手接口获取是否应该更新本机资料的相关信息
                                                                    bool isUpdate = false;

                                                                    if (updateDay >= 1)
                                                                    {
                                                                        if (DialogResult.OK ==
                                                                            JCustomMessageBox.ShowDialog(
                                                                                string.Format("您的下载助手资料超过 {0} 天未更新，是否立即更新？（建议立即更新）", updateDay),
                                                                                MessageBoxIcon.Question))
                                                                        {
                                                                            isUpdate = true;
                                                                        }
                                                                    }
                                                                    else if (updateDay.Equals(-1))
                                                                    {
                                                                        isUpdate = true;
                                                                    }

                                                                    if (isUpdate)
                                                                    {
                                                                        WaitingHelper.Start("正在更新", FindForm());
                                                                        try
                                                                        {
                                                                            DownloadAssistantManager.
                                                                                UpdateMachineResourceList();
                                                                        }
                                                                        catch
                                                                        {
                                                                            
                                                                        }
                                                                        WaitingHelper.End();
                                                                    }
                                                                }) {IsBackground = true}.Start();
                            }

                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                 // Only the stack trace is logged, not the exception message.
                 LMSysEnvironment.logger.Error(ex.StackTrace);
            }
        }
        
        /// <summary>
        /// USB设备插入后自动跳转到小帮手。
        /// </summary>
        public event EventHandler<EventArgs> AutoJumpToDownloadAssinstant;

        /// <summary>
        /// Raises the event only when it has subscribers; both USB handlers call it from inside
        /// Invoke.
        /// </summary>
        protected void OnAutoJumpToDownloadAssinstant(EventArgs e)
        {
            if (AutoJumpToDownloadAssinstant != null)
            {
                AutoJumpToDownloadAssinstant(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Switches the page in code. isAutoJump is true while SelectedPage is set, so if Selected
        /// fires during the setter the learning page skips AddPublisherOrTable. A pageType other
        /// than the three listed changes nothing.
        /// </summary>
        public void AutoSelectLearningRecesourcePage(string pageType)
        {
            isAutoJump = true;
            switch (pageType)
            {
                case "Learning":
                    // The grade ID is copied into the selector before the learning page is shown,
                    // so the page opens on the current grade.
                    learningResourceView.gradeSelectionView.GradeID = LMSysEnvironment.CurrentGradeID;
                    this.jvectrlDownloadZone.SelectedPage = this.jvepgLearningResource;
                    break;
                case "Assistant":
                    // The grade selector is cleared before the assistant page is shown, and the
                    // assistant resources are checked only after the page switch.
                    learningResourceView.gradeSelectionView.AutoDispose();
                    this.jvectrlDownloadZone.SelectedPage = this.jvepgDownloadAssistant;
                    this.downloadAssistantView.CheckShowAssistantRecource();
                    break;
                case "Manager":
                    this.jvectrlDownloadZone.SelectedPage = this.jvepgDownloadManager;
                    break;
            }
            // Reset afterwards so that a later manual selection of the learning page runs
            // AddPublisherOrTable again.
            isAutoJump = false;
        }

        private bool isAutoJump = false;
        /// <summary>
        /// ViewPageIndex follows the Pages order set in InitializeComponent: 0 home, 1 learning
        /// resource, 2 download assistant, which does nothing here, and 3 download manager.
        /// </summary>
        private void jvectrlDownloadZone_Selected(object sender, JViewControlEventArgs e)
        {
            switch (e.ViewPageIndex)
            {
                case 0:
                    // Runs each time the home page is selected: the grade is chosen first, then
                    // the message is fetched.
                    this.homePageView.AutoSelectGrade();
                    this.homePageView.GetShowMessage();
                    break;
                case 1:
                    if(!isAutoJump)
                        this.learningResourceView.AddPublisherOrTable();
                    break;
                case 2:                  
                    break;
                case 3:
                    // Each time the manager page is selected, its tab control is set back to its
                    // default tab.
                    this.downloadManagerView.jctCtrlSetDefaultTab();
                    break;
            }
        }
    }
}
