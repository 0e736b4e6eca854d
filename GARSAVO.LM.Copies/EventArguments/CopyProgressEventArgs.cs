/*
 * Carries a running byte count and the fixed total for one copy; CopyBase raises it after each
 * block or kept file, so CopiedSize only grows during a run.
 */
using System;

namespace GARSAVO.LM.Copies.EventArguments
{
    /// <summary>
    /// 拷贝进度更改事件参数
    /// </summary>
    public class CopyProgressEventArgs : EventArgs
    {
        public CopyProgressEventArgs(long copiedSize, long totalSize)
        {
            CopiedSize = copiedSize;
            TotalSize = totalSize;
        }

        /// <summary>
        /// 已拷贝的字节数
        /// </summary>
        public long CopiedSize { get; private set; }

        /// <summary>
        /// 要拷贝的总字节数
        /// </summary>
        public long TotalSize { get; private set; }
    }
}
