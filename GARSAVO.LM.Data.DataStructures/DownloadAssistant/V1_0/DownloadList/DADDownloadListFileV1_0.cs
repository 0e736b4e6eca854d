/*
 * Loads a download-task file into a header object and a resource block, then patches single index
 * entries in place on disk. Read has to run first: it fills the header, whose resource count tells
 * the block how many entries to read, and both write methods look up an entry that Read produced
 * to find its file offset. Every operation opens its own FileStream on the stored path and goes
 * through a GB2312 BinaryReader or BinaryWriter, which is disposed when the operation ends.
 */
using System;
using System.Text;
using System.IO;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.DownloadList
{
    /// <summary>
    /// 下载助手下载任务文件V1_0
    /// </summary>
    public class DADDownloadListFileV1_0
    {
        /// <summary>
        /// 文件头V1_0
        /// </summary>
        private DADFileHeaderV1_0 daFileHeaderV1_0 = new DADFileHeaderV1_0();

        /// <summary>
        /// 获取文件头V1_0
        /// </summary>
        public DADFileHeaderV1_0 DAFileHeaderV1_0
        {
            get { return daFileHeaderV1_0; }
        }

        /// <summary>
        /// 资源块V1_0
        /// </summary>
        private DADResourceBlockV1_0 daResourceBlockV1_0 = new DADResourceBlockV1_0();

        /// <summary>
        /// 获取资源块V1_0
        /// </summary>
        public DADResourceBlockV1_0 DAResourceBlockV1_0
        {
            get { return daResourceBlockV1_0; }
        }

        /// <summary>
        /// 下载任务文件V1_0物理路径
        /// </summary>
        private string filePath = String.Empty;

        /// <summary>
        /// 分配下载任务文件V1_0
        /// </summary>
        /// <param name="filePath">下载任务文件V1_0物理路径</param>
        public DADDownloadListFileV1_0(string filePath)
        {
            this.filePath = filePath;
        }

        /// <summary>
        /// 读下载任务文件V1_0
        /// </summary>
        public void Read()
        {
            // A missing file is not an error. Read just returns, and the header and block keep
            // their freshly constructed contents.
            if (!File.Exists(filePath))
            {
                return;
            }

            // Any exception is passed on to the caller, so a partial read is never taken for a
            // full one.
            try
            {
                using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader binaryReader = new BinaryReader(fileStream, Encoding.GetEncoding("GB2312")))
                    {
                        // The header is read from offset 0.
                        daFileHeaderV1_0.Read(binaryReader, 0);
                        // The header must be read before the block, because the block's entry
                        // count is the header's ResourceNumber, cast from uint to int.
                        daResourceBlockV1_0.Read(binaryReader, (int)daFileHeaderV1_0.ResourceNumber);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 写资源已下载标志
        /// </summary>
        /// <param name="resourceID">资源在任务文件中的索引</param>
        public void WriteDownloadedFlag(long resourceID)
        {
            // FileMode.Open with write access overwrites bytes in place without truncating the
            // file. If the file does not exist, this line throws.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Write))
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(fileStream, Encoding.GetEncoding("GB2312")))
                {
                    DADResourceIndexV1_0 daRIV1_0 = daResourceBlockV1_0.DAResourceIndexV1_0s[resourceID];
                    // The byte position is the header size plus the entry's own Index times the
                    // index-record size. With Index 2 it is the header StructSize plus 2 × the
                    // index StructSize. The position is taken from the stored Index, not from
                    // resourceID.
                    daRIV1_0.WrideDownloadedFlag(binaryWriter, DADFileHeaderV1_0.StructSize + daRIV1_0.Index * DADResourceIndexV1_0.StructSize);
                }
            }
        }

        /// <summary>
        /// 写资源在资源清单中的索引
        /// </summary>
        /// <param name="resourceID"></param>
        /// <param name="resourceListIndex"></param>
        public void WrideResourceListIndex(long resourceID, uint resourceListIndex)
        {
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Write))
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(fileStream, Encoding.GetEncoding("GB2312")))
                {
                    DADResourceIndexV1_0 daRIV1_0 = daResourceBlockV1_0.DAResourceIndexV1_0s[resourceID];
                    // Uses the same offset rule as WriteDownloadedFlag. resourceListIndex is
                    // passed through to the entry's own writer.
                    daRIV1_0.WrideResourceListIndex(binaryWriter, DADFileHeaderV1_0.StructSize + daRIV1_0.Index * DADResourceIndexV1_0.StructSize, resourceListIndex);
                }
            }
        }
    }
}
