using System;
using System.Collections.Generic;
using System.IO;
using GARSAVO.LM.Copies.EventArguments;

namespace GARSAVO.LM.Copies
{
    /// <summary>
    /// 一次拷贝（文件、文件夹或文件夹下的全部文件）
    /// </summary>
    public interface ICopy
    {
        /// <summary>
        /// 拷贝进度更改事件
        /// </summary>
        event EventHandler<CopyProgressEventArgs> CopyProgressChanged;

        /// <summary>
        /// 拷贝状态更改事件
        /// </summary>
        event EventHandler<CopyStateEvnetArgs> CopyStateChanged;

        /// <summary>
        /// 已拷贝的目标文件
        /// </summary>
        IEnumerable<FileInfo> CopiedFiles { get; }

        /// <summary>
        /// 启动拷贝；在调用线程上运行，拷贝结束（完成、失败或取消）后返回
        /// </summary>
        /// <param name="overwrite">是否覆盖已存在的目标文件</param>
        void Start(bool overwrite);

        /// <summary>
        /// 取消拷贝（可从其他线程调用）
        /// </summary>
        void Cancel();
    }
}
