/*
 * Loads a V2.0 download-list file into its header, block-info and resource-block parts, and can
 * patch one resource record in place. Read must run first, because Write takes the record from the
 * resource list and the resource block address that Read filled in. Both methods open an existing
 * file at filePath and use GB2312 for text.
 */
using System.Text;

using System.IO;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.DownloadList
{
    /// <summary>
    /// 下载列表文件V2.0
    /// </summary>
    public class DADDownloadListFileV2_0
    {
        /// <summary>
        /// 文件头V2.0
        /// </summary>
        private DADFileHeaderV2_0 fileHeaderV2_0 = new DADFileHeaderV2_0();
        /// <summary>
        /// 下载列表文件的块信息V2.0
        /// </summary>
        private DADBlockInfoV2_0 fileBlockInfoV2_0 = new DADBlockInfoV2_0();
        /// <summary>
        /// 资源块的V2.0
        /// </summary>
        private DADResourceBlockV2_0 resourceBlockV2_0 = new DADResourceBlockV2_0();
        /// <summary>
        /// 文件路径
        /// </summary>
        private string filePath = string.Empty;
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="filePath">文件路径</param>
        public DADDownloadListFileV2_0(string filePath)
        {
            // Only stores the path; the file is not touched until Read or Write.
            this.filePath = filePath;
        }

        /// <summary>
        /// 文件头V2.0
        /// </summary>
        /// <value>文件头V2.0。</value>
        public DADFileHeaderV2_0 FileHeaderV2_0
        {
            set
            {
                this.fileHeaderV2_0 = value;
            }
            get
            {
                return (this.fileHeaderV2_0);
            }
        }
        /// <summary>
        /// 下载列表文件的块信息V2.0
        /// </summary>
        /// <value>下载列表文件的块信息V2.0。</value>
        public DADBlockInfoV2_0 DADownloadListBlockInfoV2_0
        {
            set
            {
                this.fileBlockInfoV2_0 = value;
            }
            get
            {
                return (this.fileBlockInfoV2_0);
            }
        }
        /// <summary>
        /// 资源块的V2.0
        /// </summary>
        /// <value>资源块的V2.0。</value>
        public DADResourceBlockV2_0 ResourceBlockV2_0
        {
            set
            {
                this.resourceBlockV2_0 = value;
            }
            get
            {
                return (this.resourceBlockV2_0);
            }
        }
        /// <summary>
        /// 读取
        /// </summary>
        public void Read()
        {
            // FileMode.Open throws if the file does not exist; nothing is created here.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                using (BinaryReader binaryReader = new BinaryReader(fileStream, System.Text.Encoding.GetEncoding("GB2312")))
                {
                    fileHeaderV2_0.Read(binaryReader, 0);
                    // Block info sits directly after the fixed-size header, and the resource block
                    // is read only through the addresses it supplies, so this order is required.
                    fileBlockInfoV2_0.Read(binaryReader, DADFileHeaderV2_0.StructSize);
                    resourceBlockV2_0.Read(binaryReader, fileBlockInfoV2_0);
                }
            }
        }
        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="resourceID">资源在资源块中的位置</param>
        public void Write(long resourceID)
        {
            // Opening with FileMode.Open and write access does not truncate, so only the bytes the
            // record writes change and the rest of the file is kept.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Write))
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(fileStream, System.Text.Encoding.GetEncoding("GB2312")))
                {
                    // resourceID is a position in the loaded list and is narrowed to int; a value
                    // outside the list throws ArgumentOutOfRangeException.
                    DADResourceV2_0 resourceV2_0 = resourceBlockV2_0.Resources[(int)resourceID];
                    // The record offset is the resource block's stored address + the record's
                    // own ResourceIndex * record size. This is the record's stored index, not the
                    // list position.
                    resourceV2_0.WrideDownload(binaryWriter, fileBlockInfoV2_0.ResourceBlockAddress + resourceV2_0.ResourceIndex * DADResourceV2_0.StructSize);
                }
            }
        }
    }
}
