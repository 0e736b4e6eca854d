/*
 * Reports whether a whole resource finished, true for completion and false for failure, as
 * DownloadResource maps it to a download state.
 */
using System;

namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.EventArguments
{
    public class ResourceDownloadedEventArgs:EventArgs
    {
        private bool isDownloaded;
        public bool IsDownloaded
        {
            get { return isDownloaded; }
        }
        public ResourceDownloadedEventArgs(bool isDownloaded)
        {
            this.isDownloaded = isDownloaded;
        }
    }
}
