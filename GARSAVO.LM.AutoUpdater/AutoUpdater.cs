using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using GARSAVO.LM.AutoUpdater.Common;
using GARSAVO.LM.Decompressions.UnZip;

namespace GARSAVO.LM.AutoUpdater
{
    /// <summary>
    /// 自动升级：比较服务器的文件清单（Config\AutoUpdater.ini [AutoUpdater] UpdateListUrl）和本地清单（Config），
    /// 下载有变化的文件（DownloadProgress），重启时把下载的 .bbkt 文件放到位，再启动学习管家
    /// </summary>
    public class AutoUpdater
    {
        private bool isDownload;

        /// <summary>
        /// 升级说明：服务器清单根元素的 info
        /// </summary>
        private string updateInfo = "";

        /// <summary>
        /// true：文件已下载完，StartUpdate 把它们放到位并重新启动学习管家
        /// </summary>
        public bool IsDownload
        {
            set
            {
                isDownload = value;
            }
        }

        public void StartUpdate()
        {
            if (isDownload)
            {
                UpdateFiles();
                StartLearningManager();
                Application.Exit();
                return;
            }
            List<DownloadFileInfo> downloadFileList = new List<DownloadFileInfo>();
            long totalSize = 0;
            foreach (RemoteFile remoteFile in GetUpdateFiles())
            {
                downloadFileList.Add(new DownloadFileInfo(remoteFile));
                totalSize += remoteFile.Size;
            }
            if (downloadFileList.Count > 0)
            {
                Application.Run(new DownloadProgress(downloadFileList, totalSize, updateInfo));
            }
        }

        /// <summary>
        /// 服务器清单中要下载的文件：本地清单没有它的记录，或记录的版本（lastver）不同，
        /// 或上次下载的 .bbkt 文件还没有放到位
        /// </summary>
        public List<RemoteFile> GetUpdateFiles()
        {
            XmlDocument updateList = new XmlDocument();
            updateList.Load(IniHelper.ReadString("AutoUpdater", "UpdateListUrl", ""));
            updateInfo = updateList.DocumentElement.GetAttribute("info");
            List<LocalFile> localFiles = Config.LoadLocalFiles();
            List<RemoteFile> updateFiles = new List<RemoteFile>();
            foreach (XmlNode node in updateList.DocumentElement.SelectNodes("File"))
            {
                RemoteFile remoteFile = new RemoteFile(node);
                LocalFile localFile = localFiles.Find(file => file.Path == remoteFile.Path);
                if (localFile == null || localFile.LastVer != remoteFile.LastVer || File.Exists(Path.Combine(Application.StartupPath, remoteFile.Path + ".bbkt")))
                {
                    updateFiles.Add(remoteFile);
                }
            }
            return updateFiles;
        }

        /// <summary>
        /// 把等待放到位（IsNeedUpdate）的 .bbkt 文件放到位：IsDepress 的作为 zip 解压到它所在的文件夹，
        /// 其余替换原文件，其中 IsAutoRun 的随后运行
        /// </summary>
        public void UpdateFiles()
        {
            List<LocalFile> localFiles = Config.LoadLocalFiles();
            foreach (LocalFile localFile in localFiles)
            {
                string path = Path.Combine(Application.StartupPath, localFile.Path);
                string downloadedFile = path + ".bbkt";
                if (!localFile.IsNeedUpdate || !File.Exists(downloadedFile))
                {
                    continue;
                }
                if (localFile.IsDepress)
                {
                    UnZipArchive.UnZipFile(downloadedFile, Path.GetDirectoryName(path));
                    File.Delete(downloadedFile);
                }
                else
                {
                    File.Delete(path);
                    File.Move(downloadedFile, path);
                    if (localFile.IsAutoRun)
                    {
                        Process.Start(path);
                    }
                }
                localFile.IsNeedUpdate = false;
            }
            Config.SaveLocalFiles(localFiles);
        }

        /// <summary>
        /// 重新启动学习管家。在 Mono 下它由构建生成的运行时链接 mono\GARSAVOLearningManager.exe 运行，
        /// 进程名才是 GARSAVOLearningManager（README）
        /// </summary>
        private static void StartLearningManager()
        {
            string runtimeLink = Path.Combine(Path.Combine(Application.StartupPath, "mono"), "GARSAVOLearningManager.exe");
            ProcessStartInfo startInfo = File.Exists(runtimeLink)
                ? new ProcessStartInfo(runtimeLink, "GARSAVOLearningManager.exe")
                : new ProcessStartInfo(Path.Combine(Application.StartupPath, "GARSAVOLearningManager.exe"));
            startInfo.WorkingDirectory = Application.StartupPath;
            Process.Start(startInfo);
        }
    }
}
