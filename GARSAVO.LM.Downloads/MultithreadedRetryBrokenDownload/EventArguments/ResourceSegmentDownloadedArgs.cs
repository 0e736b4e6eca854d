/*
 * Carries the number of a finished segment, which ResourceSegmentFactory passes back into
 * distribution so the next segment reuses that number.
 */
using System;

namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.EventArguments
{
    public class ResourceSegmentDownloadedArgs : EventArgs
    {
        private int number;
        public int Number { get { return number; } }
        public ResourceSegmentDownloadedArgs() { }
        public ResourceSegmentDownloadedArgs(int number)
        {
            this.number = number;
        }
    }
}
