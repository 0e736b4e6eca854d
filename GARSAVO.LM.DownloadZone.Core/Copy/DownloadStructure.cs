namespace GARSAVO.LM.DownloadZone.Core.Copy
{
    /// <summary>
    /// 复制源的类型枚举
    /// </summary>
    public enum CopyResourceType
    {
        /// <summary>
        /// Null is the zero default, so an unset field reads as Null.
        /// </summary>
        Null = 0,
        File = 1,
        Directory = 2,
        /// <summary>
        /// AllFiles has no explicit value, so it takes 3, one after Directory; reordering members
        /// changes it.
        /// </summary>
        AllFiles
    }

    /// <summary>
    /// 复制的根目录类型枚举
    /// </summary>
    public enum CopyPriorityDriveType
    {
        Null = 0,
        /// <summary>
        /// 系统盘
        /// </summary>
        SystemDrive = 1,
        /// <summary>
        /// TF盘
        /// </summary>
        TFDrive = 2
    }
}
