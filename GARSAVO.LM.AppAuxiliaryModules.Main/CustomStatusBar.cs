/*
 * Shows a status strip with internet, USB, copying and download icons, a speed label and an
 * auto-shutdown checkbox, and runs periodic work from a 5-second timer. Other code pushes state in
 * through the public Set methods, AutoShutdownComputer and ShutdownComputer, which use Invoke
 * where they touch controls so they can be called from any thread. SetTotalDownloadSpeed stores
 * the latest speed in fields that timer_Tick reads later. While online, timer_Tick counts ticks to
 * upload usage info once and to save and upload the download speed on a thinning schedule, running
 * the web calls on background threads.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.WebServices;

namespace GARSAVO.LM.AppAuxiliaryModules.MainFormAuxiliaryModules
{
    public partial class CustomStatusBar : UserControl
    {
        private delegate void CustomAction();//委托函数
        /// <summary>
        /// Backing field for StatusBar; the constructor does not set it, so it stays null until
        /// outside code assigns an instance.
        /// </summary>
        private static CustomStatusBar statusBar = null;//对象实例
        /// <summary>
        /// Set by SetTotalDownloadSpeed; the -1 branch there does not reset it, so once a speed
        /// arrives the speed upload schedule keeps running.
        /// </summary>
        private long downloadSpeed = -1;//下载速度,为-1表示未开始下载
        /// <summary>
        /// Holds the formatted label text with a "/S" suffix, or "-1" once a download is reported
        /// finished; timer_Tick saves it when it is neither empty nor "-1".
        /// </summary>
        private string totlaSpeed = string.Empty;//总下载速度
        private static bool isCopying = false;
        /// <summary>
        /// Counts timer ticks only while online; one tick is 5 seconds, so 24 ticks is 2 minutes
        /// and 60 ticks is 5 minutes.
        /// </summary>
        private int upInofIntervalTime = 0;//计数器：每过多久上传数据
        /// <summary>
        /// Counts 5-minute slots in which a download speed was known; compared against
        /// speedIntervalArray to decide when to upload.
        /// </summary>
        private int speedIntervalTime = 0;//累计速度时间
        private int speedIntervalNum = 0;//速度时间量数组的索引
        private ToolTip toolTip = new ToolTip();//显示网络连接状态的提示信息
        /// <summary>
        /// Ten slot counts at which a speed upload fires: after the upload at slot 1, the next come
        /// at slots 3, 6, 9 and so on up to 288, so uploads grow sparser over time.
        /// </summary>
        int[] speedIntervalArray = { 1, 3, 6, 9, 12, 24, 36, 72, 144, 288 };//记录下载速度的时间量数组
        /// <summary>
        /// Static, so every instance shares one timer; each constructor call adds another Tick
        /// handler to it.
        /// </summary>
        private static System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        #region Current单例化
        /// <summary>
        /// CustomStatusBar Current
        /// </summary>
        public static CustomStatusBar StatusBar
        {
            get { return statusBar; }
            set { statusBar = value; }
        }
        #endregion

        #region 提示信息
        /// <summary>
        /// 提示信息
        /// </summary>
        public string PromptMessage
        {
            get { return this.lblPromptMessage.Text; }
            set { this.lblPromptMessage.Text = value; }
        }
        #endregion

        #region 上传信息的时间间隔
        /// <summary>
        /// 上传信息的时间间隔
        /// </summary>
        public int UpInofIntervalTime
        {
            get
            {
                return upInofIntervalTime;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomStatusBar()
        {
            // Controls must exist before LoadSkins assigns their images.
            InitializeComponent();
            //构造网络连接状态的定时器
            timer.Tick += new EventHandler(timer_Tick);
            timer.Interval = 5000;
            timer.Start();

            LoadSkins();
        }
        #endregion

        #region usb图片切换
        /// <summary>
        /// usb图片切换
        /// </summary>
        /// <param name="connectionUsb">是否发现使用过的USB</param>
        public void SetUsbImage(bool connectionUsb)
        {
            if (connectionUsb)
            {
                pctUsb.Image = SkinResourcesManager.UsbYes;
            }
            else
            {
                pctUsb.Image = SkinResourcesManager.UsbNo;
            }
        }
        #endregion

        #region copying图片切换
        /// <summary>
        /// copying图片切换
        /// </summary>
        /// <param name="copying">是否发现包含最新包的USB</param>
        public void SetCopyingImage(bool copying)
        {
            if (copying)
            {
                // Repeated true calls return early so the image is not reassigned; the flag is
                // static and so shared across instances.
                if (isCopying)
                {
                    return;
                }
                isCopying = true;
                pctCopying.Image = SkinResourcesManager.CopyYes;
            }
            else
            {
                isCopying = false;
                pctCopying.Image = SkinResourcesManager.CopyNo;
            }
        }
        #endregion

        #region 事件处理
        #region 构造网络连接状态的定时器-每5秒连接一次网络
        /// <summary>
        /// 构造网络连接状态的定时器-每5秒连接一次网络
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void timer_Tick(object sender, EventArgs e)
        {
            // When online, the icon is replaced only on the switch from offline; when offline, the
            // icon and flag are set on every tick.
            if (Internet.ConnectedState())
            {
                if(!LMSysEnvironment.InternetConnection)
                {
                    pctInternet.Image = SkinResourcesManager.InternetYes;
                    LMSysEnvironment.InternetConnection = true;
                }
            }
            else
            {
                pctInternet.Image = SkinResourcesManager.InternetNo;
                LMSysEnvironment.InternetConnection = false;
            }
            this.pctInternet.Refresh();
            // Any exception from reading or setting the working set is swallowed, so the upload
            // section still runs; the threshold is in bytes.
            GC.Collect();
            try
            {
                Process process = Process.GetCurrentProcess();
                if(process.WorkingSet64 > 55458800)
                {
                    process.MaxWorkingSet = process.MaxWorkingSet;
                }
            }
            catch
            {
            }
            #region 上传安装信息
            // Nothing below runs while offline, and the tick counter pauses then, so the 2-minute
            // and 5-minute marks count only online ticks.
            if(LMSysEnvironment.InternetConnection)
            {
                //联网2分钟后:
                if (upInofIntervalTime == 2 * 12)
                {
                    Thread thread = new Thread(() =>
                    {
                        //上传用户使用信息
                        LMWebServices.UploadUserInfo(new string[]{
                            Computer.LocalMac,
                            Computer.OuterIpAddress,
                            string.Empty,
                            string.Empty,
                            string.Empty ,
                            LMSysEnvironment.CurrentVersion ,
                            GARSAVO.LM.SysEnvironments.OS.OSEnvironment.OSVersion,
                            "1"
                        });//有IP、无本地软件、无安装、无未安装
                    });
                    thread.IsBackground = true;
                    thread.Start();
                }
                //每隔5分钟:保存并上传下载速度
                if (upInofIntervalTime % 60 == 0)
                {
                    if (totlaSpeed != "" && totlaSpeed != "-1")
                    {
                        CommonUtilities.SaveDownloadSpeed(totlaSpeed);
                    }
                    if (downloadSpeed != -1)
                    {
                        speedIntervalTime++;
                        // After the tenth upload speedIntervalNum is 10. On the next slot the time
                        // becomes 289 and both are reset, so that slot uploads nothing (0 is not
                        // 1) and the cycle restarts at the following slot.
                        if (speedIntervalNum >= 10)
                        {
                            speedIntervalTime = 0;
                            speedIntervalNum = 0;
                        }
                        // Example: slot 1 matches 1 and uploads (index becomes 1), slot 2 does not
                        // match 3, slot 3 matches and uploads (index becomes 2).
                        if (speedIntervalTime == speedIntervalArray[speedIntervalNum])
                        {
                            speedIntervalNum++;
                            // The speed is divided by 1024 before upload, e.g. 2048 becomes 2.
                            float fspeed = Formatter.GetFloat(downloadSpeed / 1024f);
                            // The value is captured in fspeed first, so the thread uploads the
                            // speed as it was on this tick.
                            Thread speedThread = new Thread(() =>
                            {
                                //上传下载速度
                                LMWebServices.UploadDownSpeedInfo(Computer.LocalMac, fspeed);
                            });
                            speedThread.IsBackground = true;
                            speedThread.Start();
                        }
                    }
                }
                //计数器计数
                upInofIntervalTime++;
            }
            #endregion
        }
        #endregion

        #region LoadSkins
        /// <summary>
        /// LoadSkins
        /// </summary>
        private void LoadSkins()
        {
            // Every icon starts in its inactive state; ErrorImage shows the same inactive image if
            // an image cannot be shown.
            this.BackgroundImage = SkinResourcesManager.GetImage("CustomStatusBar_bg");
            pctInternet.Image = SkinResourcesManager.InternetNo;
            pctUsb.Image = SkinResourcesManager.UsbNo;
            pctCopying.Image = SkinResourcesManager.CopyNo;
            pctDownloading.Image = SkinResourcesManager.DownloadNo;
            pctInternet.ErrorImage = SkinResourcesManager.InternetNo;
            pctUsb.ErrorImage = SkinResourcesManager.UsbNo;
            pctCopying.ErrorImage = SkinResourcesManager.CopyNo;
            pctDownloading.ErrorImage = SkinResourcesManager.DownloadNo;

        }
        #endregion

        #region 下载速度显示 pctDownloading
        /// <summary>
        /// 下载速度显示 pctDownloading
        /// </summary>
        /// <param name="totalDownloadSpeed"></param>
        public void SetTotalDownloadSpeed(long totalDownloadSpeed)
        {
            #region 如果下载速度为-1,表示下载完成
            // A value of -1 means the download finished: the label is cleared and totlaSpeed set
            // to "-1" so timer_Tick stops saving it.
            if (totalDownloadSpeed == -1)
            {
                this.Invoke(new CustomAction(() =>
                {
                    this.lblTotalDownloadSpeed.Text = string.Empty;
                    this.totlaSpeed = "-1";
                    this.pctDownloading.Image = SkinResourcesManager.DownloadNo;
                }));
                return;
            }
            #endregion
            //获取当前下载速度
            this.downloadSpeed = totalDownloadSpeed;
            // Invoke blocks the caller until the UI thread has run the update, and it needs the
            // control's handle to exist.
            this.Invoke(new CustomAction(() =>
            {
                // The icon changes only when going from a blank label to a speed, so it switches
                // again after each -1 call clears the label.
                if (this.lblTotalDownloadSpeed.Text == string.Empty)
                {
                    //如果是从空白到有下载速度变化的,则切换图标
                    this.pctDownloading.Image = SkinResourcesManager.DownloadYes;
                }
                this.lblTotalDownloadSpeed.Text = string.Format("{0}/S", Formatter.FormatDataSize(Convert.ToInt64(totalDownloadSpeed)));
                totlaSpeed = this.lblTotalDownloadSpeed.Text;
            }));

        }
        #endregion

        #region 是否开启下载完成自动关机选项
        /// <summary>
        /// 是否开启下载完成自动关机选项
        /// </summary>
        /// <param name="isAutoShutdownComputer"></param>
        public void AutoShutdownComputer(bool isAutoShutdownComputer)
        {
            this.Invoke(new CustomAction(() =>
            {
                // The checkbox starts disabled, so the user can tick it only after this is called
                // with true.
                this.jchkAutoShutdownComputer.Enabled = isAutoShutdownComputer;
            }));
        }
        #endregion

        #region 关闭计算机
        /// <summary>
        /// 关闭计算机
        /// </summary>
        public void ShutdownComputer()
        {
            this.Invoke(new CustomAction(() =>
            {
                // Nothing happens unless the user ticked the checkbox. The box is cleared whatever
                // the dialog answer, so a later call will not prompt again.
                if (this.jchkAutoShutdownComputer.Checked == true)
                {
                    //弹出确定对话框
                    if (JCustomMessageBox.ShowCloseComputerDialog() == DialogResult.OK)
                        Computer.ShutdownPC();
                    this.jchkAutoShutdownComputer.Checked = false;
                }
            }));
        }

        #endregion

        #region pctInternet_MouseHover web图标的鼠标悬停事件
        /// <summary>
        /// web图标的鼠标悬停事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pctInternet_MouseHover(object sender, EventArgs e)
        {
            if (LMSysEnvironment.InternetConnection)
            {
                // No tooltip is set while offline.
                this.toolTip.IsBalloon = true;
                this.toolTip.SetToolTip(this.pctInternet, "已连接网络");
            }
        }
        #endregion
        #endregion
        #region 获取安装用户量
        /// <summary>
        /// 获取安装用户量
        /// </summary>
        private void GetUserCount()
        {
            // The web call runs on the calling thread before the label update is marshalled to the
            // parent form's thread.
            int totalUsersCount = LMWebServices.GetTotalUsers();
            this.FindForm().Invoke(new CustomAction(() =>
                                          {
                                              try
                                              {
                                                  this.lblTotalUsers.Text = "累计使用人数: " + totalUsersCount;
                                              }
                                              catch (Exception)
                                              {
                                                  this.lblTotalUsers.Text = "";
                                              }
                                          }));            
        }
        #endregion

        #region 当前状态栏大小发生改变后
        /// <summary>
        /// 当前状态栏大小发生改变后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomStatusBar_SizeChanged(object sender, EventArgs e)
        {
            // A width of 1 hides the icons and checkbox at once; the labels are left as they are.
            if (Width == 1)
            {
                pctCopying.Visible = false;
                pctDownloading.Visible = false;
                pctInternet.Visible = false;
                pctUsb.Visible = false;
                jchkAutoShutdownComputer.Visible = false;
            }
            else
            {
                // Each resize to another width starts its own thread that waits 500 ms and then
                // shows the icons and checkbox again on the UI thread.
                Thread thread = new Thread(() =>
                                {
                                    Thread.Sleep(500);
                                    this.Invoke(new CustomAction(() =>
                                                                     {
                                                                         pctCopying.Visible = true;
                                                                         pctDownloading.Visible = true;
                                                                         pctInternet.Visible = true;
                                                                         pctUsb.Visible = true;
                                                                         jchkAutoShutdownComputer.Visible = true;
                                                                         this.Refresh();
                                                                     }));
                                });
                thread.Start();
                thread.IsBackground = true;
            }
        }
        #endregion
    }
}
