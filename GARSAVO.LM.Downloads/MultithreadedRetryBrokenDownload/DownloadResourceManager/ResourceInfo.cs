/*
 * Holds the byte length reported for a resource; DownloadResource compares it with the saved size
 * to decide on a restart and sets the end position to this length minus one.
 */
using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.LocalFile;
using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.EventArguments;
using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.Protocols;

namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.DownloadResourceManager
{
    public class ResourceInfo
    {
        /// <summary>
        /// 资源大小（以字节为单位）
        /// </summary>
        private long contentLength;
        /// <summary>
        /// 资源大小（以字节为单位）
        /// </summary>
        public long ContentLength
        {
            get { return contentLength; }
            // Only the constructor assigns the length, so the value is fixed once built and stays
            // 0 for the parameterless form.
            private set { contentLength = value; }
        }
        /// <summary>
        /// 资源信息
        /// </summary>
        public ResourceInfo() { }
        /// <summary>
        /// 资源信息
        /// </summary>
        /// <param name="contentLength">资源长度</param>
        public ResourceInfo(long contentLength)
        {
            ContentLength = contentLength;
        }
    }
}
