/*
 * Keeps the program's shared run state in static members: the program and per-user data
 * directories, how it was started, the current model, grade and connection flags, and its version
 * text. The directories start from the domain's base directory and the local application data
 * folder, and their setters can replace them. The logger is built on first read from the data
 * directory at that moment, so a replacement directory must be set before anything logs.
 */
using System;
using System.IO;
using System.Reflection;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace GARSAVO.LM.SysEnvironments.LMSys
{
    /// <summary>
    /// 学习管家运行环境：程序目录、用户数据目录、日志、版本、当前机型和年级。
    /// </summary>
    public static class LMSysEnvironment
    {
        /// <summary>
        /// Trailing slashes are trimmed, so callers add their own separator; for example "C:\App\"
        /// becomes "C:\App".
        /// </summary>
        private static string startupPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

        /// <summary>
        /// Unlike StartupPath, this ends with a separator, so file names can be appended directly.
        /// </summary>
        private static string localEnvironmentDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GARSAVOLearningManager") + Path.DirectorySeparatorChar;

        private static ILog log;

        private static AppStartingMethod startingMethod = AppStartingMethod.NORMAL;

        /// <summary>
        /// 程序所在目录（不带结尾分隔符）
        /// </summary>
        public static string StartupPath
        {
            get { return startupPath; }
            set { startupPath = value; }
        }

        /// <summary>
        /// 当前用户的数据目录（带结尾分隔符）
        /// </summary>
        public static string LocalEnvironmentDirectory
        {
            get { return localEnvironmentDirectory; }
            set { localEnvironmentDirectory = value; }
        }

        /// <summary>
        /// 日志，写入用户数据目录下的 Logs\LM.log
        /// </summary>
        public static ILog logger
        {
            get
            {
                // The logger is configured once, on first use. Later reads return the same logger,
                // and a later change of LocalEnvironmentDirectory does not move the file.
                if (log == null)
                {
                    FileAppender appender = new FileAppender();
                    appender.File = Path.Combine(Path.Combine(localEnvironmentDirectory, "Logs"), "LM.log");
                    appender.AppendToFile = true;
                    // MinimalLock opens the file only for each write, so other processes can
                    // append to the same log between writes.
                    appender.LockingModel = new FileAppender.MinimalLock();
                    appender.Layout = new PatternLayout("%date [%thread] %-5level %message%newline");
                    appender.ActivateOptions();
                    BasicConfigurator.Configure(LogManager.GetRepository(typeof(LMSysEnvironment).Assembly), appender);
                    log = LogManager.GetLogger(typeof(LMSysEnvironment));
                }
                return log;
            }
        }

        /// <summary>
        /// 当前机型ID
        /// </summary>
        public static int CurrentModelID { get; set; }

        /// <summary>
        /// 当前机型别名
        /// </summary>
        public static string CurrentModelName { get; set; }

        /// <summary>
        /// 当前年级ID
        /// </summary>
        public static int CurrentGradeID { get; set; }

        /// <summary>
        /// 设计时为 true
        /// </summary>
        public static bool DesignMode { get; set; }

        /// <summary>
        /// 网络是否连通
        /// </summary>
        public static bool InternetConnection { get; set; }

        /// <summary>
        /// 程序的启动方式
        /// </summary>
        public static AppStartingMethod StartingMethod
        {
            get { return startingMethod; }
            set { startingMethod = value; }
        }

        /// <summary>
        /// 程序版本
        /// </summary>
        public static string CurrentVersion
        {
            // Falls back to this library's own assembly when there is no entry assembly.
            get { return (Assembly.GetEntryAssembly() ?? typeof(LMSysEnvironment).Assembly).GetName().Version.ToString(); }
        }

        /// <summary>
        /// 对外版本（主版本.次版本）
        /// </summary>
        public static string ExternalVersion
        {
            get { return new Version(CurrentVersion).ToString(2); }
        }
    }
}
