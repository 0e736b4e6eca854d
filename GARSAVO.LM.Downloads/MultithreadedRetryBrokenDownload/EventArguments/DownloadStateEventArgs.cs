/*
 * Carries a ResourceState and an optional message for download state notifications, such as the
 * DownloadError that ResourceSegment raises. Both values are fixed at construction and exposed
 * read-only. The message defaults to an empty string, and the parameterless constructor leaves the
 * state at the enum's default.
 */
namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.EventArguments
{
    using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
    using System;

    public class DownloadStateEventArgs : EventArgs
    {
        private ResourceState downloadState;
        private string stateMessage = string.Empty;

        public DownloadStateEventArgs()
        {
        }

        public DownloadStateEventArgs(ResourceState downloadState)
        {
            this.downloadState = downloadState;
        }

        public DownloadStateEventArgs(ResourceState downloadState, string stateMessage)
        {
            this.downloadState = downloadState;
            this.stateMessage = stateMessage;
        }

        public ResourceState DownloadState
        {
            get
            {
                return this.downloadState;
            }
        }

        public string StateMessage
        {
            get
            {
                return this.stateMessage;
            }
        }
    }
}
