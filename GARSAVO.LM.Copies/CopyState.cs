namespace GARSAVO.LM.Copies
{
    /// <summary>
    /// 拷贝状态。CopyManager writes these numbers into the "_State" column that is read back as
    /// ResourceState (GARSAVO.LM.Controls...JTableCells.ResourceState), so each one is the number
    /// of the ResourceState it stands for.
    /// </summary>
    public enum CopyState
    {
        /// <summary>
        /// 等待拷贝（ResourceState.CopyWaiting）
        /// </summary>
        ToBeCopied = 7,
        /// <summary>
        /// 拷贝中（ResourceState.Copying）
        /// </summary>
        Copying = 9,
        /// <summary>
        /// 拷贝完成（ResourceState.Copied）
        /// </summary>
        Completed = 10,
        /// <summary>
        /// 拷贝已取消（ResourceState.CopyCancel）
        /// </summary>
        Canceled = 11,
        /// <summary>
        /// 拷贝失败（ResourceState.CopyError）
        /// </summary>
        Failed = 12,
        /// <summary>
        /// 目标空间不足，拷贝停止。No ResourceState stands for it and it is never written to
        /// "_State" (CopyManager then writes Downloaded), so it takes a number past ResourceState's.
        /// </summary>
        CopyStopForLackSpace = 100
    }
}
