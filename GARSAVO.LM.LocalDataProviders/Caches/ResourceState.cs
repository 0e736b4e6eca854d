namespace GARSAVO.LM.LocalDataProviders.Caches
{
    /// <summary>
    /// 资源的下载状态（_State 列），数值与控件库的 ResourceState 相同。
    /// </summary>
    internal enum ResourceState : uint
    {
        /// <summary>
        /// 已下载（Downloaded）
        /// </summary>
        完成并且通过正常审核 = 4,
        /// <summary>
        /// 下载暂停（DownloadPause）
        /// </summary>
        开始请求 = 5,
        /// <summary>
        /// 已复制（Copied）
        /// </summary>
        文件已更新 = 10
    }
}
