/*
 * Packs a resource's total size, its downloaded byte count and a download time into read-only
 * event arguments. The constructor takes the size before the downloaded count, the reverse of the
 * field order, and its values replace the -1 field defaults.
 */
using System;

namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.EventArguments
{
    public class ResourceDownloadProgressEventArgs : EventArgs
    {
        /// <summary>
        /// 已下载的大小
        /// </summary>
        private long downloadedSize = -1;
        /// <summary>
        /// 已下载的大小
        /// </summary>
        public long DownloadedSize
        {
            get { return downloadedSize; }
        }
        /// <summary>
        /// 资源的大小
        /// </summary>
        private long resourceSize = -1;
        /// <summary>
        /// 资源的大小
        /// </summary>
        public long ResourceSize
        {
            get { return resourceSize; }
        }

        /// <summary>
        /// The unit of this time is set by whoever raises the event; the class only stores it.
        /// </summary>
        private long downloadTime;
        public long DownloadTime
        {
            get { return downloadTime; }
        }
        /// <summary>
        /// 资源段下载进度模型
        /// </summary>
        /// <param name="resourceSize"></param>
        /// <param name="downloadedSize"></param>
        public ResourceDownloadProgressEventArgs(long resourceSize,long downloadedSize,long downloadTime)
        {
            this.resourceSize = resourceSize;
            this.downloadedSize = downloadedSize;
            this.downloadTime = downloadTime;
        }
    }
}
