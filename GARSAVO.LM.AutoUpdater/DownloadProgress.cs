/*
 * Shows a small borderless window in the bottom-right corner that downloads a queue of files one
 * after another and then offers to restart into the update. Loading the form starts a worker
 * thread that begins the first download. Each WebClient completion records the file, drops it from
 * the head of downloadFileList and starts the next. A 200 ms timer turns downloadedTotal/totalSize
 * into a percentage and fades the window into the tray while the mouse is away. currRunState, set
 * only by ShowState, decides what OnPaint draws and what clicks on the painted buttons do.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using GARSAVO.LM.AutoUpdater.Common;
using GARSAVO.LM.AutoUpdater.Properties;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.AutoUpdater
{
    public partial class DownloadProgress : Form
    {

        /// <summary>
        /// Tick counter for auto-hiding. Starting from -50, the timer needs 50 ticks (about 10 s at
        /// 200 ms) to reach 0, and 20 more ticks then fade the window and minimize it. Mouse
        /// movement resets it to 0; mouse leave and a tray-icon restore reset it to -50.
        /// </summary>
        private  int minFlag=-50;
        private string updateInfo="";

        /// <summary>
        /// Files still to download: index 0 is the file in progress, and an empty list means the
        /// downloads are finished.
        /// </summary>
        private List<DownloadFileInfo> downloadFileList;
        /// <summary>
        /// Total number of files at construction; the count label shows finished files as this
        /// total minus the remaining list length.
        /// </summary>
        private int downloadInfoCouont;
        private long currentFileSize;
        private Thread threadDownloadAsync;
        private AutoUpdater autoUpdata;
        private int totalTempSize;
        private long totalSize;
        private long downloadedTotal;
        /// <summary>
        /// Bytes of all files finished before the current one; each progress event adds the current
        /// file's received bytes to it to form downloadedTotal.
        /// </summary>
        private long tempSize;
        private RunState currRunState;
        private DownloadFileInfo currentFile;

        /// <summary>
        /// allDownfileSize must be the combined byte size of all listed files, because the timer
        /// divides downloadedTotal by it; updateInfo is shown in lblVersion.
        /// </summary>
        public DownloadProgress(List<DownloadFileInfo> downloadFileInfoList, long allDownfileSize, String updateInfo)
        {
            InitializeComponent();
            InitializeFace();
            downloadFileList = downloadFileInfoList;
            downloadInfoCouont = downloadFileList.Count;
            totalSize = allDownfileSize;
            lblVersion.Text = updateInfo;
        }

        /// <summary>
        /// Switches which controls are visible for the given stage and stores the stage, then
        /// repaints so DrawDowning draws that stage's text and buttons. UPDATED changes nothing but
        /// the stored state.
        /// </summary>
        private void ShowState(RunState runState)
        {
            switch (runState)
            {
                case RunState.DOWNING:
                    this.Visible = true;
                    lblStatus.Visible = true;
                    pctDownload.Visible = true;
                    lblDownoadInfoCount.Visible = true;
                    lblDownoadInfoPercentage.Visible = true;
                    pctProgressBar.Visible = false;
                    lblUpdataInfo.Visible = false;
                    break;
                case RunState.DOWNED:
                    lblUpdataInfo.Visible = true;
                    pbarDownload.Visible = false;
                    lblStatus.Visible = false;
                    pctDownload.Visible = false;
                    lblDownoadInfoCount.Visible = false;
                    lblDownoadInfoPercentage.Visible = false;
                    break;
                case RunState.UPDATING:
                    pctProgressBar.Visible = true;
                    lblUpdataInfo.Visible = false;
                    break;
                case RunState.UPDATED: break;
            }
            currRunState = runState;
            Refresh();
           
        }

        private void InitializeFace()
        {
            // Places the window 10 px from the right and 50 px from the bottom of the primary
            // screen; for the 290×95 window that is screen width − 300 and screen height − 145.
            Location = new Point(Screen.PrimaryScreen.Bounds.Width - Size.Width - 10, Screen.PrimaryScreen.Bounds.Height -Size.Height - 50);            
            pctDownload.Image = Resources.downloading;
        }

        private delegate void CustomAction();

        private void DownloadProgress_Load(object sender, EventArgs e)
        {
            // The download starts off the UI thread, so label updates inside it go through Invoke.
            threadDownloadAsync = new Thread(ProcDownloadAsync);
            threadDownloadAsync.Start();
            threadDownloadAsync.IsBackground = true;
            
            ShowState(RunState.DOWNING);
        }



        //线程方法：以异步方式下载单个文件
        private void ProcDownloadAsync()
        {
            // Reached again from the completion handler after the last file is removed; returning
            // here leaves the finishing work to that handler.
            if (downloadFileList.Count == 0)
            {
                return;
            }
            currentFile = downloadFileList[0];
            CreateDirectroy();
            Invoke(new CustomAction(() =>
            {
                // Shows finished/total; with 5 files and 3 left it shows "2/5）", and the painted
                // text before it supplies the opening bracket.
                lblDownoadInfoCount.Text = (downloadInfoCouont - downloadFileList.Count) + "/" 
                    + Convert.ToString(downloadInfoCouont) + "）";
            }));
            WebClient webClient = new WebClient();
            try
            {
                // Downloads to the file's path under the startup folder with .bbkt appended.
                // GetPathUnderStartup throws for a path that resolves outside that folder, and the
                // throw lands in the catch below.
                string localFile = GetPathUnderStartup(currentFile.FileFullName + ".bbkt");
                webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
                webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
                webClient.DownloadFileAsync(new Uri(currentFile.DownloadUrl), localFile, this);
            }
            catch
            {
                notifyUpdate.Icon = Resources.fail;
                Invoke(new CustomAction(() =>
                {
                    MyMessageBox.ShowDialog("升级过程中出现错误！");
                    FormExit();
                }));
            }
        }

        //异步下载文件完成事件
        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // Any failed or cancelled file stops the whole update: the user sees an error and
                // the application exits.
                if (e.Error != null || e.Cancelled)
                {
                    notifyUpdate.Icon = Resources.fail;
                    Invoke(new CustomAction(() =>
                    {
                        MyMessageBox.ShowDialog("升级过程中出现错误！");
                        FormExit();
                    }));
                    return;
                }
                currentFileSize = new FileInfo(GetPathUnderStartup(currentFile.FileFullName + ".bbkt")).Length;
                // Sets the byte base for the next file: with 300 bytes counted so far, a next-file
                // progress event reporting 50 bytes gives downloadedTotal = 350.
                tempSize = downloadedTotal;  //下载的文件的大小
                // Records the finished file with the completed flag as "true" and the needs-update
                // flag as "false".
                Config.Save(currentFile.FileFullName, currentFile.LastVer,currentFile.Mark,currentFile.PreviousMark, Convert.ToString(currentFileSize), Convert.ToString(currentFile.IsDepress),Convert.ToString(currentFile.IsAutoRun),"true","false");
                // Removing the head first makes the next file index 0; the call then starts that
                // download, or returns at once when none is left, and only then does the count
                // check below find the list empty.
                downloadFileList.RemoveAt(0);
                ProcDownloadAsync();
                if (downloadFileList.Count == 0)
                {
                    Config.UpdateDownloadCompleted();
                    Invoke(new CustomAction(() =>
                                 {
                                    pbarDownload.Value = 100;
                                    lblDownoadInfoPercentage.Text = "100%";
                                    notifyUpdate.Text = "进度：100%";
                                    TopMost = true;
                                    pctDownload.Image = Resources.downcomplete;
                                    lblStatus.Text = "下载完成";
                                    ShowState(RunState.DOWNED);
                                    RestoreForm();
                }));
                }
            }
            catch (Exception) {}
        }

        #region   WebClient DownLoadFile

        //异步下载文件过程事件
        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // BytesReceived covers only the current file; adding tempSize turns it into a running
            // total across files.
            downloadedTotal = this.tempSize + e.BytesReceived;
        }

        #endregion


        //取得程序目录内的完整路径
        private static string GetPathUnderStartup(string relativePath)
        {
            // GetFullPath normalizes the base with a trailing separator, so the prefix test below
            // fails for a sibling folder whose name only begins with the startup folder's name.
            string baseDir = Path.GetFullPath(Application.StartupPath + @"\");
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, relativePath));
            // A path such as "..\other\x" resolves above the startup folder, fails this test and
            // throws IOException.
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("文件路径不在程序目录内：" + relativePath);
            }
            return fullPath;
        }

        //创建文件夹
        private void CreateDirectroy()
        {
            try
            {
                // Checks the full file path first; a path outside the startup folder throws here,
                // and the empty catch skips creating anything.
                GetPathUnderStartup(currentFile.FileFullName);
                // Segments are split on '/' and the last one, the file name, is left out of the
                // loop, so "data/img/a.png" creates startup\data and then startup\data\img.
                string []strArray = currentFile.FileFullName.Split('/');
                string strPath = "";
                for (int i = 0; i < strArray.Length - 1; i++)
                {
                    if (strPath.Equals(""))
                    {
                        strPath = Path.Combine(Application.StartupPath+ @"\", strArray[i].ToString());
                    }
                    else
                    {
                        strPath = strPath + @"\" + strArray[i].ToString();
                    }
                    // Each intermediate folder is checked as well; a throw ends the loop and is
                    // swallowed, and the folders created so far stay in place.
                    GetPathUnderStartup(strPath);
                    if (!Directory.Exists(strPath))
                    {
                        Directory.CreateDirectory(strPath);
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        
        //进度条控制
        private void progressTimer_Tick(object sender, EventArgs e)
        {
            // The integer percentage of all bytes is computed here: 2,500,000 of 10,000,000 gives
            // 25. If totalSize is 0 the division throws, and the catch skips the whole tick.
            try
            {
                //表示当前整体百分比进度条指定的值
                totalTempSize = (int)(downloadedTotal * 100 / totalSize);
                //表示整体进度值大于100
                if (totalTempSize >= 100)
                {
                    totalTempSize = 100;
                }
                //表示进度总值大于100，但是部分文件还没有下载完毕
                if (totalTempSize >= 100 && downloadFileList.Count > 0)
                {
                    // Holds the bar at 99 while files remain, even if the byte count has already
                    // reached the total.
                    totalTempSize = 99;
                }
                //文件下载完毕
                if (downloadFileList.Count == 0)               
                {
                    totalTempSize = 100;
                }
                //表示下载未开始或者刚刚开始
                if (totalTempSize == 0)
                {
                    // A 0 result is shown as 1%, for example before the first progress event
                    // arrives.
                    totalTempSize = 1;
                }
                pbarDownload.Value = (uint)totalTempSize;
                lblDownoadInfoPercentage.Text = Convert.ToString(totalTempSize) + "%";
                notifyUpdate.Text = "进度：" + Convert.ToString(totalTempSize) + "%";
                if (currRunState == RunState.UPDATING)
                {
                    notifyUpdate.Text = "正在更新数据...";
                } 
                // Fading runs only while downloading, with the mouse outside the form and the
                // window not in the tray. For minFlag 1 to 20, each tick lowers opacity by 0.03,
                // from 0.99 down to 0.39, and at 20 the window minimizes.
                if ((!isInForm) && (currRunState == RunState.DOWNING) && (!isTray))
                {
                    minFlag++;
                    if (minFlag > 0)
                    {
                        Opacity-=0.03;
                    }
                    if (minFlag == 20)
                    {
                        btnMin_Click();
                    }
                }
                if (isTray)
                {
                    minFlag = 0;
                }
            }
            catch (Exception) { }
        }

        //还原界面
        private void RestoreForm()
        {
            // Brings the window back only if it is in the tray, for example when downloading
            // finishes while minimized, and resets the fade state.
            if(isTray)
            {
                //窗口位置
                NativeMethods.SetWindowPos(this.Handle, new IntPtr(-1), formBounds.X, formBounds.Y, formBounds.Width, formBounds.Height, 12u);
                AnimateChangeStateManager.Animate(this, formBounds, true);               
                Visible = false;
                Show();
                Visible = true;
                TopMost = true;
                isTray = false;
                Opacity = 0.99;
                minFlag = 0;
            }
        }

        //退出窗体
        private void FormExit()
        {
            // The tray icon is hidden before exiting; otherwise it can linger in the notification
            // area after the process ends.
            notifyUpdate.Visible = false;
            Close();
            Dispose();
            Application.Exit();

        }

        //最小化按钮
        private void btnMin_Click()
        {         
            // The current bounds are saved afterwards so that RestoreForm and notifyUpdate_Click
            // can animate the window back to the same place.
            AnimateChangeStateManager.Animate(this, Bounds, false);          
            //窗口位置
            formBounds = Bounds;
            Hide();
            isTray = true;
            minFlag = 0;
        }

        //notifyUpdate控件左击时间
        private void notifyUpdate_Click(object sender, EventArgs e)
        {
            // A tray-icon click toggles the window: it restores a hidden window and restarts the
            // fade countdown from -50, or minimizes the window if it is showing.
            if (isTray == true)
            {
                NativeMethods.SetWindowPos(this.Handle, new IntPtr(-1), formBounds.X, formBounds.Y, formBounds.Width, formBounds.Height, 12u);
                AnimateChangeStateManager.Animate(this, formBounds, true);
                Show();
                Activate();
                TopMost = true;
                isTray = false;
                Opacity = 0.99;
                minFlag = -50;
                Refresh();
            }
            else
            {
                btnMin_Click();
            }
        }      
     
        /// <summary>
        /// True while the mouse is over the form; MouseMove sets it, MouseLeave clears it, and the
        /// timer checks it to suspend fading.
        /// </summary>
        private bool isInForm = false;
        #region 绘制窗体
        /// <summary>
        /// Draws the state text and images directly on the form; the close and restart buttons are
        /// only images, handled by coordinate checks in the mouse handlers.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                DrawDowning(g);
                DrawLogo(g);
            }
            catch(Exception){}
        }

        private void DrawDowning(Graphics g)
        {
            //锁定状态提示
            Color drawTts = Color.DarkRed;
            using (SolidBrush MyBrushTts = new SolidBrush(drawTts))
            {
                g.DrawString(updateInfo, this.Font, MyBrushTts, new PointF(20.0f, 75.0f));
            }
            Color drawTt = Color.RoyalBlue;
            using (SolidBrush MyBrushTt = new SolidBrush(drawTt))
            {

                //提示字样
                if (currRunState == RunState.DOWNING)
                {
                    g.DrawString("正在下载...", this.Font, MyBrushTt, new PointF(163.0f, 14.0f));
                    g.DrawString("共有" + Convert.ToString(downloadInfoCouont) + "个文件需要更新（", this.Font, MyBrushTt, new PointF(76.0f, 36.0f));
                    
                    g.DrawString("进度：", this.Font, MyBrushTt, new PointF(225.0f, 55.0f));

                    Image closeNo = Resources.close_no;
                    // The close image at (254, 3) matches the region that MouseDown and MouseMove
                    // test: x 255–285, y 4–15.
                    g.DrawImage(closeNo, new Rectangle(254, 3, closeNo.Width, closeNo.Height));          
                }
                //下载完毕
                if (currRunState == RunState.DOWNED)
                {
                    g.DrawString("升级完毕，重启后为最新版本，\r\n是否立即重启？", this.Font, MyBrushTt, new PointF(76.0f, 39.0f));
                    Image btnSaveUserCfg = Resources.buttonSure;
                    // The restart button image at (211, 66) matches the click region x 212–275, y
                    // 67–88.
                    g.DrawImage(btnSaveUserCfg, new Rectangle(211, 66, btnSaveUserCfg.Width, btnSaveUserCfg.Height));
                    g.DrawString("立即重启", this.Font, MyBrushTt, new PointF(217.0f, 72.0f));

                    Image closeYes = Resources.close_yes;
                    g.DrawImage(closeYes, new Rectangle(254, 3, closeYes.Width, closeYes.Height));                    
                }

                //正在更新
                if(currRunState==RunState.UPDATING)
                {
                    g.DrawString(" 正在更新数据，请稍等……", this.Font, MyBrushTt, new PointF(88.0f, 34.0f));
                    Image closeNo = Resources.close_no;
                    g.DrawImage(closeNo, new Rectangle(254, 3, closeNo.Width, closeNo.Height));
                }
            }
        }

        private string Toblank(string strWord)
        {
            string strTotal="";
            for (int i = 0; i < strWord.Length; i++)
            {
                strTotal += " ";
            }
            return strTotal;
        }

        private void DrawLogo(Graphics g)
        {
            Image logo = Resources.logo_pic;
            g.DrawImage(logo, new Rectangle(77, 7, logo.Width, logo.Height));
        }

      

        #endregion

        //关闭窗体 释放资源
        private void DownloadProgress_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Aborts the worker thread if it is still running; any exception from Abort is
                // ignored.
                if (threadDownloadAsync != null && threadDownloadAsync.IsAlive)
                {
                    threadDownloadAsync.Abort();
                }
            }
            catch (Exception){}
        }


        private void btnclosed_MouseUp()
        {
            // On the finished screen the close image exits the application; in any other stage it
            // only minimizes to the tray.
            if (currRunState == RunState.DOWNED)
            {
                FormExit();
            }
            else
            {
                btnMin_Click();
            }
        }


        //关闭学习管家软件
       private void CloseLearningManager()
       {
           try
           {
               try
               {
                   // Stops the first process with this exact name. It first asks the process to
                   // close its main window, kills it if that request could not be sent, then waits
                   // for it to end.
                   string strNameLearnManager = "GARSAVOLearningManager";
                   Process[] comProcess = Process.GetProcessesByName(strNameLearnManager);
                   foreach (Process p in comProcess)
                   {
                       if (p.ProcessName.Equals(strNameLearnManager))
                       {
                           if (!p.CloseMainWindow())
                           {
                               p.Kill();
                           }
                           //等待进程结束
                           p.WaitForExit();
                           break;
                       }
                   }
               }
               catch (Exception) { }
           }
           finally
           {
               //重新启动学习管家升级
               autoUpdata = new AutoUpdater();
               // The finally block restarts an update with IsDownload set, whether or not the
               // process was found and whether or not closing it threw.
               autoUpdata.IsDownload = true;
               autoUpdata.StartUpdate();
           }
       }


        private bool isTray = false;
        private Rectangle formBounds;

      


        //窗体拖动事件
       private void DownloadProgress_MouseDown(object sender, MouseEventArgs e)
        {
            int x = e.X;
            int y = e.Y;
            // Every press inside the client area is handed to DragForm, and the button regions are
            // then tested as well.
            if ((x < this.Width) && (y < this.Height))
            {
                DragForm.MouseDownMessage(Handle);      
            }
            if (currRunState == RunState.DOWNED)
            {
                if ((x > 211) && (x < 276) && (y > 66) && (y < 89))
                {
                    btnNowStart_Click();
                }
                if ((x > 254) && (x < 286) && (y > 3) && (y < 16))
                {
                    btnclosed_MouseUp();
                }

            }
            else
            {
                if ((x > 254) && (x < 286) && (y > 3) && (y < 16))
                {           
                     btnMin_Click();
                }
            }
        }

       /// <summary>
       /// Shows the updating text, then stops the other program and restarts the update on a second
       /// thread, so WaitForExit does not block the UI thread.
       /// </summary>
       private void btnNowStart_Click()
       {
           ShowState(RunState.UPDATING);
           Thread threadUpdating = new Thread(CloseLearningManager);
           threadUpdating.Start();
           threadUpdating.IsBackground = true;
       }
      
       //鼠标移动事件
        private void DownloadProgress_MouseMove(object sender, MouseEventArgs e)
        {
            int x = e.X;
            int y = e.Y;
            // Any movement cancels fading: it restores full opacity and resets minFlag to 0, and a
            // later mouse leave sets it back to -50.
            isInForm = true;
            minFlag = 0;
            Opacity = 0.99;
            // The restart region shows a hand cursor only on the finished screen; in other stages
            // the cursor there is left as it was.
            if ((x > 211) && (x < 276) && (y > 66) && (y < 89))
            {
                if (currRunState == RunState.DOWNED)
                {
                    Cursor = Cursors.Hand;
                }
            }
            else if ((x > 254) && (x < 286) && (y > 3) && (y < 16))
            {
                Cursor = Cursors.Hand;
            }
            else
            {
                Cursor = Cursors.Default;
            }        
        }
       #region 基础方法
        private void DownloadProgress_MouseLeave(object sender, EventArgs e)
        {
            isInForm = false; 
            minFlag = -50;
        }

        private void DownloadProgress_MouseEnter(object sender, EventArgs e)
        {           
            this.Refresh();
        }

       
        public class MyButton : Button
        {
            public bool Selectable
            {
                get
                {
                    return GetStyle(ControlStyles.FixedHeight);
                }
                set
                {
                    SetStyle(ControlStyles.Selectable, value);
                }
            }
        }

        public class ExLabel : Label
        {
            public ExLabel()
            {

            }

            /// <summary>
            /// Redeclared with new and forwarding to Label.Text, so only code that refers to the
            /// control as ExLabel reaches this member.
            /// </summary>
            public new string Text
            {
                get
                {
                    return base.Text;
                }
                set
                {
                    base.Text = value;
                }
            }

        }
        #endregion
    }
}
