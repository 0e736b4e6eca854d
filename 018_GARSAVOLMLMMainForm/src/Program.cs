using System;
using System.IO;
using System.Windows.Forms;
using CustomException;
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
            LMSysEnvironment.CurrentModelID = CustomConvert.ToInt(INIFileHelper.GetStringKeyValue("CurrentInfo", "CurrentModelID", currentInfo));
            LMSysEnvironment.CurrentModelName = INIFileHelper.GetStringKeyValue("CurrentInfo", "CurrentModelName", currentInfo);
            LMSysEnvironment.CurrentGradeID = CustomConvert.ToInt(INIFileHelper.GetStringKeyValue("CurrentInfo", "CurrentGradeID", currentInfo));

            //异常处理
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += ApplicationThreadException.Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainException.CurrentDomain_UnhandledException;

            //只运行一个实例
            if (CommonUtilities.SingleInstanceRunning())
            {
                return;
            }

            //开机自动启动时参数为 1
            if (args.Length > 0)
            {
                LMSysEnvironment.StartingMethod = args[0] == "1" ? AppStartingMethod.AUTOSTARTUP : AppStartingMethod.COMMAND;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());

            //主界面关闭即结束进程：更新程序关闭主界面后等待进程退出，仍在运行的线程不再挽留它
            Environment.Exit(0);
        }
    }
}
