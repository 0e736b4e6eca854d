namespace GARSAVO.LM.DownloadZone.Core.Download
{
    /// <summary>
    /// 下载资源更新字段类型: the field codes that AccessDataProvider.DownloadResource_Update
    /// switches on (1 _LocalResourcePath, 2 _State, 4 _Progress, 5 completion).
    /// </summary>
    public enum DownloadResUpdateType
    {
        /// <summary>
        /// 本地资源路径
        /// </summary>
        LocalResourcePath = 1,
        /// <summary>
        /// 下载状态
        /// </summary>
        State = 2,
        /// <summary>
        /// 下载进度
        /// </summary>
        Progress = 4,
        /// <summary>
        /// 下载完成: _State, _Progress = 1 and _FinishedTime
        /// </summary>
        Finished = 5
    }
}
