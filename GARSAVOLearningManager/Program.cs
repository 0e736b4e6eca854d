/*
 * Starts the learning manager. It loads the current model and grade from Config\CurrentInfo.ini
 * into LMSysEnvironment, installs exception handlers and quits if another instance is running. It
 * then initializes the system behind a startup screen and builds MainForm. Search text, grade
 * selection (saved back to the ini), USB drive arrival (machine info upload) and a pipe message
 * (cache reload) are wired to the form. The pipe server, the update check and resumed downloads
 * start on the form's first Shown, and the process exits once its message loop ends.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CustomException;
using GARSAVO.LM.Devices.EventArguments;
using GARSAVO.LM.Devices.USBDevices;
using GARSAVO.LM.DownloadZone.App.View.LearningResource;
using GARSAVO.LM.DownloadZone.Core.Download;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Pipe;
using GARSAVO.LM.ServiceAuxiliaryModules.Search;
using GARSAVO.LM.ServiceAuxiliaryModules.SystemSetup;
using GARSAVO.LM.UploadMachineInfomation;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Utilities.Helpers;

namespace GARSAVO.LM.LMMainForm
{
    static class Program
    {
        /// <summary>
        /// 学习管家的入口
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            //当前机型和年级
            string currentInfo = Path.Combine(LMSysEnvironment.StartupPath, "Config\\CurrentInfo.ini");
            // currentInfo is kept because the grade-selection handler below writes back to the
            // same file.
            LMSysEnvironment.CurrentModelID = CustomConvert.ToInt(INIFileHelper.GetStringKeyValue("CurrentInfo", "CurrentModelID", currentInfo));
            LMSysEnvironment.CurrentModelName = INIFileHelper.GetStringKeyValue("CurrentInfo", "CurrentModelName", currentInfo);
            LMSysEnvironment.CurrentGradeID = CustomConvert.ToInt(INIFileHelper.GetStringKeyValue("CurrentInfo", "CurrentGradeID", currentInfo));

            //异常处理
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // Because CatchException mode is set, UI-thread exceptions come here, while exceptions
            // on other threads, such as the download thread, reach only the UnhandledException
            // handler.
            Application.ThreadException += ApplicationThreadException.Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainException.CurrentDomain_UnhandledException;

            //只运行一个实例
            if (CommonUtilities.SingleInstanceRunning())
            {
                // Exits before any window exists; the exception handlers above are already
                // registered.
                return;
            }

            //开机自动启动时参数为 1
            if (args.Length > 0)
            {
                // Only "1" means automatic startup, and any other first argument counts as a
                // command start. With no arguments, StartingMethod is not assigned here.
                LMSysEnvironment.StartingMethod = args[0] == "1" ? AppStartingMethod.AUTOSTARTUP : AppStartingMethod.COMMAND;
            }

            Application.EnableVisualStyles();
            // Both calls must come before the first window is created, which includes the startup
            // screen shown by InitializeSystem.
            Application.SetCompatibleTextRenderingDefault(false);

            //启动画面、本地数据库、缓存和机型
            if (!StartupInterface.StartupInterface.InitializeSystem())
            {
                // The startup screen must be closed here, since the Shown handler that normally
                // closes it never runs.
                StartupInterface.StartupInterface.CloseStartupInterface();
                return;
            }
            MainForm mainForm = new MainForm();
            SearchManager.SearchTextChange += mainForm.SearchResource;
            //选择的年级保存到 Config\CurrentInfo.ini
            LearningResourceView.GradeSelectEvent += delegate
            {
                INIFileHelper.Write("CurrentInfo", "CurrentGradeID", LMSysEnvironment.CurrentGradeID.ToString(), currentInfo);
            };
            //插入 U 盘学习机时上传机器信息（每台机器在其系统盘到达时一次）
            USBDeviceManager.DriveArrival += delegate(object sender, DriveEvnetArgs e)
            {
                USBDevice usbDevice = e.Drive.Device as USBDevice;
                // Limiting the upload to the device's system drive stops other drives of the same
                // device from uploading again.
                if (usbDevice != null && usbDevice.SystemDrive == e.Drive)
                {
                    GARSAVOUpLoadConsumer.UpLoadMachineInfo(usbDevice);
                }
            };
            //数据库更新程序更新完数据后重新载入缓存
            PipeServer pipeServer = new PipeServer("EEBBKLM_MainPipe");
            pipeServer.MessageReceived += delegate(object sender, PipeMessageEventArgs e)
            {
                if (e.Message == "DataUpdateFinished")
                {
                    // BeginInvoke runs the reload on the form's thread and needs the form's
                    // handle. The pipe server is started only in Shown, after the handle exists.
                    mainForm.BeginInvoke(new MethodInvoker(delegate { LocalCache.WebUpdate(); }));
                }
            };
            mainForm.Shown += delegate
            {
                StartupInterface.StartupInterface.CloseStartupInterface();
                pipeServer.Start();
                ServiceAuxiliaryModules.AutoUpdater.AutoUpdater.CheckAutoUpdater();
                //启动后自动开始未完成任务
                if (SystemGeneralSetup.AutoDownload)
                {
                    // A background thread does not keep the process alive after the form closes.
                    new Thread(DownloadManager.DownloadAllPauseResource) { IsBackground = true }.Start();
                }
            };
            // Returns when the main form closes.
            Application.Run(mainForm);

            //主界面关闭即结束进程：更新程序关闭主界面后等待进程退出，仍在运行的线程不再挽留它
            Environment.Exit(0);
        }
    }
}
