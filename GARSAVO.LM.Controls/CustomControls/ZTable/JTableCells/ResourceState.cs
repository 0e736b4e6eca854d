using System.Windows.Forms;

using GARSAVO.LM.Common.SysResources;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells
{
    /// <summary>
    /// Values from DownloadWaiting on are implicit and follow declaration order, so inserting a
    /// member renumbers every later one, including stored or compared numbers. Null is 0, the
    /// default of an unset field.
    /// </summary>
    public enum ResourceState : uint
    {
        Null = 0x00,
        /// <summary>
        /// 等待下载
        /// </summary>
        DownloadWaiting = 0x01,
        /// <summary>
        /// 就绪下载
        /// </summary>
        DownloadReadiness,
        /// <summary>
        /// 下载中
        /// </summary>
        Downloading,
        /// <summary>
        /// 已下载
        /// </summary>
        Downloaded,
        /// <summary>
        /// 下载暂停
        /// </summary>
        DownloadPause,
        /// <summary>
        /// 下载错误
        /// </summary>
        DownloadError,
        //---------------
        /// <summary>
        /// 等待复制
        /// </summary>
        CopyWaiting,
        /// <summary>
        /// 就绪复制
        /// </summary>
        CopyReadiness,
        /// <summary>
        /// 复制中
        /// </summary>
        Copying,
        /// <summary>
        /// 已复制
        /// </summary>
        Copied,
        /// <summary>
        /// 复制取消
        /// </summary>
        CopyCancel,
        /// <summary>
        /// 复制错误
        /// </summary>
        CopyError,
        //---------------
        /// <summary>
        /// 删除
        /// </summary>
        Deleted,
        /// <summary>
        /// 其他错误
        /// </summary>
        Error,
        /// <summary>
        /// 已拷贝
        /// </summary>
        Copied_,
        /// <summary>
        /// 手动下载
        /// </summary>
        Manual,
        /// <summary>
        /// 已过期
        /// </summary>
        Expired,
        /// <summary>
        /// 硬件密钥无效
        /// </summary>
        InvalidHardwareKey,
        /// <summary>
        /// 等待解压
        /// </summary>
        WaitingDecompress,
        /// <summary>
        /// 解压中
        /// </summary>
        Decompressing
    } 
}
