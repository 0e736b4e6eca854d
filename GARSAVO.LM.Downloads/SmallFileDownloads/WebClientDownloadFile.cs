using System;
using System.ComponentModel;
using System.Net;

namespace GARSAVO.LM.Downloads.SmallFileDownloads
{
    /// <summary>
    /// Downloads a small file in a single WebClient request, with no ranges or resume.
    /// </summary>
    public class WebClientDownloadFile
    {
        private WebClient webClient = new WebClient();

        private int id;
        /// <summary>
        /// 下载ID
        /// </summary>
        public int ID
        {
            get { return id; }
        }
        /// <summary>
        /// 源文件地址
        /// </summary>
        private Uri uri;
        /// <summary>
        /// 源文件地址
        /// </summary>
        public Uri Uri
        {
            get { return uri; }
        }
        /// <summary>
        /// 目标文件全名
        /// </summary>
        private string fileFullName = string.Empty;
        /// <summary>
        /// 目标文件全名
        /// </summary>
        public string FileFullName
        {
            get { return fileFullName; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="fileFullName"></param>
        public WebClientDownloadFile(Uri uri, string fileFullName)
        {
            this.uri = uri;
            this.fileFullName = fileFullName;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="uri"></param>
        /// <param name="fileFullName"></param>
        public WebClientDownloadFile(int id, Uri uri, string fileFullName)
            :this(uri, fileFullName)
        {
            this.id = id;
        }

        /// <summary>
        /// 当一个异步文件下载操作完成时发生 [当调用 DownloadFileAsync 方法！并完成文件下载时引发。]
        /// </summary>
        public event AsyncCompletedEventHandler DownloadCompleted;
        /// <summary>
        /// 当一个异步文件下载操作完成时发生 [当调用 DownloadFileAsync 方法！并完成文件下载时引发]
        /// </summary>
        /// <param name="e"></param>
        protected void OnDownloadCompleted(AsyncCompletedEventArgs e)
        {
            if (DownloadCompleted != null)
            {
                DownloadCompleted(this, e);
            }
        }
        /// <summary>
        /// 当通过 WebClient 类的 DownloadData(String)、DownloadData(Uri) 或 DownloadDataAsync(Uri) 方法下载数据的进度发生变化时发生
        /// </summary>
        public event DownloadProgressChangedEventHandler DownloadProgressChanged;
        /// <summary>
        /// 当通过 WebClient 类的 DownloadData(String)、DownloadData(Uri) 或 DownloadDataAsync(Uri) 方法下载数据的进度发生变化时发生
        /// </summary>
        /// <param name="e"></param>
        protected void OnDownloadProgressChanged(DownloadProgressChangedEventArgs e)
        {
            if (DownloadProgressChanged != null)
                DownloadProgressChanged(this, e);
        }

        /// <summary>
        /// 下载文件：并将其在本地保存到指定文件中
        /// </summary>
        public void Download()
        {
            try
            {
                // Failures are passed on to the caller.
                webClient.DownloadFile(uri, fileFullName);
            }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// 异步下载文件：并将其在本地保存到指定文件中
        /// </summary>
        public void DownloadAsync()
        {
            try
            {
                // The handlers are attached once, before the asynchronous call starts.
                webClient.DownloadFileCompleted -= new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
                webClient.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
                webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
                webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
                webClient.DownloadFileAsync(uri, fileFullName, this);
            }
            catch (Exception ex)
            {
                OnDownloadCompleted(new AsyncCompletedEventArgs(ex, false, this));
            }
        }
        /// <summary>
        /// 当通过 WebClient 类的 DownloadData(String)、DownloadData(Uri) 或 DownloadDataAsync(Uri) 方法下载数据的进度发生变化时发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            OnDownloadProgressChanged(e);
        }
        /// <summary>
        /// 当一个异步文件下载操作完成时发生  [当调用 DownloadFileAsync 方法！并完成文件下载时引发。]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            OnDownloadCompleted(e);
        }
    }
}
