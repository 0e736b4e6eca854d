namespace GARSAVO.LM.DownloadZone.Core.Download
{
    /// <summary>
    /// 资源来源, written to _DataSource of a queued download (0 is a resource of the database,
    /// 004 DataRowResource).
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// 下载的数据库资源
        /// </summary>
        Downloading = 0
    }
}
