/*
 * Carries a download speed as a double in event arguments; the parameterless constructor leaves it
 * at zero, and the value cannot change after construction.
 */
using System;

namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.EventArguments
{
    public class ResourceDownloadSpeedEventArgs : EventArgs
    {
        private double downloadSpeed = 0;
        public double DownloadSpeed
        {
            get { return downloadSpeed; }
        }
        public ResourceDownloadSpeedEventArgs()
        {

        }
        public ResourceDownloadSpeedEventArgs(double downloadSpeed)
        {
            this.downloadSpeed = downloadSpeed;
        }
    }
}
