/*
 * Carries the one CopyState a copy has just entered; CopyBase raises it once when Start begins and
 * once at the end.
 */
using System;

namespace GARSAVO.LM.Copies.EventArguments
{
    /// <summary>
    /// 拷贝状态更改事件参数
    /// </summary>
    public class CopyStateEvnetArgs : EventArgs
    {
        public CopyStateEvnetArgs(CopyState copyState)
        {
            CopyState = copyState;
        }

        /// <summary>
        /// 新的拷贝状态
        /// </summary>
        public CopyState CopyState { get; private set; }
    }
}
