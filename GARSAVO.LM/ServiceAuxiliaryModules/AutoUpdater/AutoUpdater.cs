/*
 * Keeps a local copy of the updater executable in the startup folder current and then launches it.
 * When a network connection is reported, a worker thread reads an optional address from the INI
 * config and asks the server for the file's length and last-modified time. It compares these with
 * the local file. If they differ or the remote copy is newer, the file is downloaded
 * asynchronously and the completion handler starts the updater; otherwise the existing copy starts
 * at once. Every failure on the worker thread is swallowed, so the caller gets neither a result
 * nor an error.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Utilities.Helpers;

namespace GARSAVO.LM.ServiceAuxiliaryModules.AutoUpdater
{
    /// <summary>
    /// 自动升级
    /// </summary>
    public class AutoUpdater
    {
        #region 属性

        private static string autoUpdateUrl = "http://download.example/softupdate/applicationv3/GARSAVO.LM.AutoUpdater.exe";
        /// <summary>
        /// The download is saved to, and started from, this path in the application's startup
        /// folder.
        /// </summary>
        private static string localPath = Path.Combine(Application.StartupPath, "GARSAVO.LM.AutoUpdater.exe");
        private static WebClient webClient = new WebClient();
        /// <summary>
        /// Stays 0 when no local file exists, so any non-zero remote length differs and forces a
        /// download.
        /// </summary>
        private static long localFileSize = 0;

        #endregion


        /// <summary>
        /// 检查自动升级
        /// </summary>
        public static void CheckAutoUpdater()
        {
            if (Internet.ConnectedState())
            {
                System.Threading.Thread thread = new System.Threading.Thread(new ThreadStart(delegate
                {
                    try
                    {
                        //读取更新映射文件
                        String strMappingUrl = INIFileHelper.GetStringKeyValue("AUTOUPDATEURL", "AutoUpdateUrl", Application.StartupPath + "\\Config\\AutoUpdaterConfig.ini");
                        // An empty or missing INI entry keeps the default address.
                        if (strMappingUrl != String.Empty)
                        {
                            autoUpdateUrl = strMappingUrl;
                        }

                        ////获取文件信息
                        WebRequest webReq = WebRequest.Create(autoUpdateUrl);
                        // 180000 ms, so the header request may wait up to three minutes before
                        // throwing into the empty catch.
                        webReq.Timeout = 180000;
                        HttpWebResponse webResp = (HttpWebResponse)webReq.GetResponse();

                        long remoteFileSize = webResp.ContentLength;
                        DateTime remoteDTLastModify = webResp.LastModified;

                        // With no local file this stays the current time, so the date test rarely
                        // fires and the size check (0 against the remote length) decides.
                        DateTime localDTLastModify = DateTime.Now;

                        //本地文件存在
                        if (File.Exists(localPath))
                        {
                            FileInfo localFileInfo = new FileInfo(localPath);
                            localFileSize = localFileInfo.Length;
                            localDTLastModify = localFileInfo.LastWriteTime;
                        }

                        //增加判断最后修改时间是否一致
                        if (localFileSize != remoteFileSize || localDTLastModify < remoteDTLastModify)
                        {
                            //启动升级
                            webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
                            // The download overwrites localPath, and the return skips the
                            // immediate start, so the updater runs only once the completion
                            // handler fires.
                            webClient.DownloadFileAsync(new Uri(autoUpdateUrl), localPath);
                            return;
                        }

                        //启动升级程序
                        StartUpdater();
                    }
                    catch { }
                }));
                thread.Start();
                thread.IsBackground = true;

            }

        }

        private static void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            //启动升级
            StartUpdater();
        }

        private static void StartUpdater()
        {
            try
            {
                //启动自动升级程序
                // Under Mono a started .exe runs in the starting runtime, here the link that names the
                // main program's process (README); the updater gets the plain runtime, so that it is not
                // taken for the main program.
                if (File.Exists(localPath))
                    System.Diagnostics.Process.Start(Type.GetType("Mono.Runtime") == null ? new ProcessStartInfo(localPath) : new ProcessStartInfo("mono", "\"" + localPath + "\""));
            }
            catch (Exception) { }
        }
    }
}
