/*
 * Drives the download of one resource into a local file and reports progress through
 * DownloadStateChanged. Download first makes sure the partial file and its .dat info file exist,
 * asks the HTTP protocol for the content length, and builds a ResourceSegmentFactory. It then
 * reloads the saved progress, and wipes and rebuilds both files when that record cannot be read or
 * its saved size differs from the server's. For a fresh start it records the full byte range, then
 * hands control to the factory. The factory's ResourceDownloaded event comes back as a Downloaded
 * or DownloadError state, and Downloaded also renames the finished file into place.
 */
using System;
using System.IO;
using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.LocalFile;
using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.EventArguments;
using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.Protocols;
using System.Net;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;

namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.DownloadResourceManager
{
    public class DownloadResource
    {
        private long id;
        /// <summary>
        /// 资源ID
        /// </summary>
        public long ID
        {
            get { return id; }
        }
        private Uri uri;
        /// <summary>
        /// 资源的网络地址
        /// </summary>
        public Uri URI
        {
            get { return uri; }
        }
        /// <summary>
        /// Expected hashes, one per 15 MiB block in file order; ResourceSegmentFactory compares
        /// them with the local blocks and treats the last index as the shorter final block.
        /// </summary>
        private string[] md5Hashs;
        /// <summary>
        /// 每兆的MD5码
        /// </summary>
        public string[] MD5Hashs
        {
            get { return md5Hashs; }
        }
        private LocalFile.ResourceFile resourceFile;
        /// <summary>
        /// 资源在本地的位置文件
        /// </summary>
        public LocalFile.ResourceFile ResourceFile
        {
            get { return resourceFile; }
        }

        private ResourceInfo resourceInfo;
        /// <summary>
        /// 资源信息
        /// </summary>
        public ResourceInfo ResourceInfo
        {
            get { return resourceInfo; }
        }
        /// <summary>
        /// Set by Pause and cleared once Download has initialized the resource; this class itself
        /// only stores it.
        /// </summary>
        private bool pauseDownload = false;
        /// <summary>
        /// 暂停下载
        /// </summary>
        public bool PauseDownload
        {
            get { return pauseDownload; }
        }
        /// <summary>
        /// Last state passed through OnDownloadStateChanged; it keeps its default until a state is
        /// raised while a subscriber exists.
        /// </summary>
        private Controls.CustomControls.ZTable.JTableCells.ResourceState state;
        /// <summary>
        /// 资源下载状态
        /// </summary>
        public Controls.CustomControls.ZTable.JTableCells.ResourceState State
        {
            get { return state; }
        }

        private WebProxy webProxy = null;
        /// <summary>
        /// 网络代理
        /// </summary>
        public WebProxy WebProxy
        {
            get { return webProxy; }
            set { webProxy = value; }
        }

        /// <summary>
        /// Set to true by ResourceSegmentFactory when block hashes still differ but the download is
        /// accepted as complete.
        /// </summary>
        private bool netMD5Error = false;
        /// <summary>
        /// 网络MD5码是否出错
        /// </summary>
        public bool NetMD5Error
        {
            get { return netMD5Error; }
            set { netMD5Error = value; }
        }
        /// <summary>
        /// 已下载的大小
        /// </summary>
        public long DownloadedSize
        {
            // Reads through the factory, which is created only when Download initializes the
            // resource; before that the field is null.
            get { return resourceSegmentFactory.DownloadedSize; }
        }
        /// <summary>
        /// 下载速度
        /// </summary>
        public long DownloadSpeed
        {
            // Each read advances the factory's sampling counter, so how often this is polled
            // decides when the speed window restarts.
            get { return resourceSegmentFactory.DownloadSpeed; }
        }
        /// <summary>
        /// 剩余时间
        /// </summary>
        public double LeftTime
        {
            // Remaining bytes divided by the current download speed. It is infinite or NaN while
            // the speed is zero.
            get { return (resourceFile.DownloadInfoFile.DownloadInformation.ResourceSize - resourceFile.DownloadInfoFile.DownloadInformation.DownloadedSize) / (double)DownloadSpeed; }
        }
        /// <summary>
        /// 当下载状态发生变化时触发
        /// </summary>
        public event EventHandler<DownloadStateEventArgs> DownloadStateChanged;

        /// <summary>
        /// With no subscriber nothing happens at all: the state field is not updated and a finished
        /// file is not integrated.
        /// </summary>
        internal void OnDownloadStateChanged(DownloadStateEventArgs e)
        {
            if (DownloadStateChanged != null)
            {
                if (e.DownloadState == Controls.CustomControls.ZTable.JTableCells.ResourceState.Downloaded)
                {
                    // Renames the .downloading file to its final name and removes the .dat file
                    // before handlers hear of completion.
                    resourceFile.Integrate();
                }
                // Set before the handlers run, so they see the new State on this object.
                state = e.DownloadState;
                DownloadStateChanged(this, e);
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public DownloadResource() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="fileInfo"></param>
        public DownloadResource(Uri uri, FileInfo fileInfo) : this()
        {
            this.uri = uri;
            // ResourceFile derives the .downloading and .dat paths from fileInfo, so the target
            // name itself is not written until integration.
            this.resourceFile = new LocalFile.ResourceFile(fileInfo);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="uri"></param>
        /// <param name="fileInfo"></param>
        public DownloadResource(long id, Uri uri, FileInfo fileInfo)
            : this(uri, fileInfo)
        {
            this.id = id;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="fileInfo"></param>
        public DownloadResource(long id, Uri uri, FileInfo fileInfo, string[] md5Hashs)
            : this(id, uri, fileInfo)
        {
            this.md5Hashs = md5Hashs;
        }

        /// <summary>
        /// Called again after Delete_RI, each call builds a new factory bound to the current info
        /// record and subscribes to it; false means a DownloadError state was already raised.
        /// </summary>
        private bool InitializeDownlaodResource()
        {
            // The && order means no network request is made when the local files cannot be
            // created.
            if (CreateResourceFile() && GetResponseInfo())
            {
                resourceSegmentFactory = new ResourceSegmentFactory(this);
                resourceSegmentFactory.ResourceDownloaded += new EventHandler<ResourceDownloadedEventArgs>(resourceSegmentFactory_ResourceDownloaded);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 整体资源下载完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void resourceSegmentFactory_ResourceDownloaded(object sender, ResourceDownloadedEventArgs e)
        {
            if (e.IsDownloaded)
            {
                //资源下载完成
                OnDownloadStateChanged(new DownloadStateEventArgs(Controls.CustomControls.ZTable.JTableCells.ResourceState.Downloaded));
            }
            else OnDownloadStateChanged(new DownloadStateEventArgs(Controls.CustomControls.ZTable.JTableCells.ResourceState.DownloadError));
        }
        /// <summary>
        /// 建立资源及资源下载信息文件
        /// </summary>
        private bool CreateResourceFile()
        {
            // An existing pair of files is kept as-is so a previous download can resume from it.
            if (!resourceFile.Exists_RI())
            {
                if (resourceFile.Create_RI())
                    return true;
                else
                {
                    OnDownloadStateChanged(new DownloadStateEventArgs(Controls.CustomControls.ZTable.JTableCells.ResourceState.DownloadError, "创建资源文件失败"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 获取响应信息
        /// </summary>
        private bool GetResponseInfo()
        {
            IDownloadProtocol dp = new HttpDownloadProtocol();
            resourceInfo = dp.GetResourceInfo(uri);
            // A null result is the only failure checked here; Download reads ContentLength from
            // this object later.
            if (resourceInfo != null)
            {
                return true;
            }
            OnDownloadStateChanged(new DownloadStateEventArgs(Controls.CustomControls.ZTable.JTableCells.ResourceState.DownloadError, "获取资源信息失败"));
            return false;
        }
        /// <summary>
        /// 资源工厂
        /// </summary>
        private ResourceSegmentFactory resourceSegmentFactory;

        /// <summary>
        /// 下载资源
        /// </summary>
        public void Download()
        {
            try
            {
                if (InitializeDownlaodResource())
                {
                    pauseDownload = false;
                    OnDownloadStateChanged(new DownloadStateEventArgs(Controls.CustomControls.ZTable.JTableCells.ResourceState.Downloading));

                    //判断是否需要重新下载
                    if (!resourceFile.DownloadInfoFile.Read())//重新下载
                    {
                        // Read returned false because the info file could not be parsed, so both
                        // files are deleted and recreated from scratch.
                        resourceFile.Delete_RI();
                        if (!InitializeDownlaodResource())
                        {
                            return;
                        }
                    }
                    // A saved size of 0 means nothing was recorded yet; any other value must equal
                    // the server's length, e.g. a saved 100 against a reported 120 forces a
                    // restart.
                    if (resourceFile.DownloadInfoFile.DownloadInformation.ResourceSize > 0 && (resourceFile.DownloadInfoFile.DownloadInformation.ResourceSize != this.ResourceInfo.ContentLength))//重新下载
                    {
                        resourceFile.Delete_RI();
                        if (!InitializeDownlaodResource())
                        {
                            return;
                        }
                    }
                    //判断下载才开始下载，否则继续之前的下载
                    if (resourceFile.DownloadInfoFile.DownloadInformation.CurrentPosition == 0)
                    {
                        // Reached when CurrentPosition is 0, meaning no range was handed out yet;
                        // e.g. a ContentLength of 41943040 gives StartPosition 0 and EndPosition
                        // 41943039.
                        resourceFile.DownloadInfoFile.DownloadInformation.ResourceID = Convert.ToInt64(id);
                        resourceFile.DownloadInfoFile.DownloadInformation.ResourceSize = this.ResourceInfo.ContentLength;
                        resourceFile.DownloadInfoFile.DownloadInformation.StartPosition = 0;
                        resourceFile.DownloadInfoFile.DownloadInformation.CurrentPosition = 0;
                        resourceFile.DownloadInfoFile.DownloadInformation.EndPosition = this.ResourceInfo.ContentLength - 1;
                        resourceFile.DownloadInfoFile.DownloadInformation.Write(-1);
                    }
                    //开始下载
                    resourceSegmentFactory.InitializeResourceDownload();
                }
            }
            catch (Exception ex)
            {
                // Any exception during setup becomes a DownloadError state carrying the exception
                // message instead of propagating.
                OnDownloadStateChanged(new DownloadStateEventArgs(Controls.CustomControls.ZTable.JTableCells.ResourceState.DownloadError, ex.Message));
            }
        }
        /// <summary>
        /// 暂停资源下载
        /// </summary>
        public void Pause()
        {
            // Only raises the flag; this class stops no threads itself.
            pauseDownload = true;
        }
    }
}
