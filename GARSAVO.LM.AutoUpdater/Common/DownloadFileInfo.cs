namespace GARSAVO.LM.AutoUpdater.Common
{
    /// <summary>
    /// 要下载的一个文件（服务器清单中的一项）
    /// </summary>
    public class DownloadFileInfo
    {
        private string fileFullName = "";
        private string downloadUrl = "";
        private string lastVer = "";
        private string mark = "";
        private string previousMark = "";
        private bool isDepress;
        private bool isAutoRun;

        /// <summary>
        /// 程序目录内的相对路径，以 '/' 分隔
        /// </summary>
        public string FileFullName
        {
            get
            {
                return fileFullName;
            }
        }

        public string DownloadUrl
        {
            get
            {
                return downloadUrl;
            }
        }

        public string LastVer
        {
            get
            {
                return lastVer;
            }
        }

        public string Mark
        {
            get
            {
                return mark;
            }
        }

        /// <summary>
        /// 这个版本所适用的前一版本标记（清单的 fitmark）
        /// </summary>
        public string PreviousMark
        {
            get
            {
                return previousMark;
            }
        }

        public bool IsDepress
        {
            get
            {
                return isDepress;
            }
        }

        public bool IsAutoRun
        {
            get
            {
                return isAutoRun;
            }
        }

        public DownloadFileInfo(RemoteFile remoteFile)
        {
            fileFullName = remoteFile.Path;
            downloadUrl = remoteFile.Url;
            lastVer = remoteFile.LastVer;
            mark = remoteFile.Mark;
            previousMark = remoteFile.FitMark;
            isDepress = remoteFile.IsDepress;
            isAutoRun = remoteFile.IsAutoRun;
        }
    }
}
