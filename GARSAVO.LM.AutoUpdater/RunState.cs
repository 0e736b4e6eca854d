namespace GARSAVO.LM.AutoUpdater
{
    /// <summary>
    /// 升级窗口的状态
    /// </summary>
    public enum RunState
    {
        /// <summary>
        /// 正在下载
        /// </summary>
        DOWNING,
        /// <summary>
        /// 下载完毕，等待重启
        /// </summary>
        DOWNED,
        /// <summary>
        /// 正在更新文件
        /// </summary>
        UPDATING,
        /// <summary>
        /// 更新完毕
        /// </summary>
        UPDATED
    }
}
