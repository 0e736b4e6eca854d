/*
 * Holds the 64-byte block-info record of a download-list binary file and fills it from a stream.
 * Read seeks to the given address and takes, in this order: a checksum, a four-byte ID, the record
 * size, the resource block address, the resource count, the resource-name block address and its
 * length, and 36 reserved bytes. That adds up to 7 × 4 + 36 = 64. The properties expose each
 * field, and StructID decodes its bytes as GB2312 text.
 */
using System.Text;
using System.IO;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.DownloadList
{
    /// <summary>
    /// 下载助手下载清单二进制文件资源块信息V2_0
    /// </summary>
    public class DADBlockInfoV2_0
    {
        /// <summary> 校验和 </summary>
        private uint checkSum = 128;
        /// <summary> 结构ID，BKIB </summary>
        private byte[] structID = new byte[4];
        /// <summary> 本结构大小 </summary>
        private static uint structSize = 64;
        /// <summary> 资源块起始地址 </summary>
        private uint resourceBlockAddress;
        /// <summary> 资源数量 </summary>
        private uint resourceNumber;
        /// <summary> 资源名称块起始地址 </summary>
        private uint resourceNameBlockAddress;
        /// <summary> 资源名称块长度 </summary>
        private uint resourceNameBlockLength;
        /// <summary> 保留位 </summary>
        private byte[] reserved = new byte[36];

        #region 属性

        /// <summary>
        /// 校验和
        /// </summary>
        public uint CheckSum
        {
            get
            {
                return checkSum;
            }
            set
            {
                this.checkSum = value;
            }
        }

        /// <summary>
        /// 结构ID,RIS1
        /// </summary>
        public string StructID
        {
            get
            {
                // Decodes the four bytes stored by Read, or those written by the setter.
                return Encoding.GetEncoding("GB2312").GetString(structID);
            }
            set
            {
                // The field keeps its existing array. CustomConvert.StringToBytes receives that
                // array together with the value and the GB2312 encoding name.
                CustomConvert.StringToBytes(structID, value, "GB2312");
            }
        }

        /// <summary>
        /// 本结构大小
        /// </summary>
        public static uint StructSize
        {
            get
            {
                // This value is static, so a single value is shared by every instance. It starts
                // at 64 and is overwritten by each Read.
                return DADBlockInfoV2_0.structSize;
            }
        }

        /// <summary>
        /// 资源块起始地址，从此地址读取V1_0资源集合
        /// </summary>
        public uint ResourceBlockAddress
        {
            get
            {
                return this.resourceBlockAddress;
            }
            set
            {
                this.resourceBlockAddress = value;
            }
        }

        /// <summary>
        /// 资源个数
        /// </summary>
        public uint ResourceNumber
        {
            get
            {
                return this.resourceNumber;
            }
            set
            {
                this.resourceNumber = value;
            }
        }

        /// <summary>
        /// 资源名称块起始地址
        /// </summary>
        public uint ResourceNameBlockAddress
        {
            get
            {
                return this.resourceNameBlockAddress;
            }
            set
            {
                this.resourceNameBlockAddress = value;
            }
        }

        /// <summary>
        /// 资源名称块长度
        /// </summary>
        public uint ResourceNameBlockLength
        {
            get
            {
                return this.resourceNameBlockLength;
            }
            set
            {
                this.resourceNameBlockLength = value;
            }
        }

        /// <summary>
        /// Reserved
        /// </summary>
        public byte[] Reserved
        {
            get
            {
                return this.reserved;
            }
            set
            {
                this.reserved = value;
            }
        }

        #endregion

        #region 方法

        #region 读文件

        /// <summary>
        /// 从文件中读数据，填充DADBlockInfo
        /// </summary>
        /// <param name="binaryReader">打开的文件二进制流</param>
        /// <param name="fileHeaderAddress">头起始地址</param>
        public void Read(BinaryReader binaryReader, uint fileHeaderAddress)
        {
            // Read seeks first, so the reader's earlier position does not matter. On a short
            // stream, ReadUInt32 throws EndOfStreamException, while the final ReadBytes just
            // returns fewer than 36 bytes.
            binaryReader.BaseStream.Position = fileHeaderAddress;

            #region 读取数据

            // Fields are read little-endian at offsets 0 (checksum), 4 (ID), 8 (size), 12, 16, 20
            // and 24 (the four block values), and 28 (reserved).
            this.checkSum = binaryReader.ReadUInt32();
            this.structID = binaryReader.ReadBytes(4);
            // The size read from the file goes into the static field. After any Read, StructSize
            // on every instance reports the value from the most recently read file.
            structSize = binaryReader.ReadUInt32();
            this.resourceBlockAddress = binaryReader.ReadUInt32();
            this.resourceNumber = binaryReader.ReadUInt32();
            this.resourceNameBlockAddress = binaryReader.ReadUInt32();
            this.resourceNameBlockLength = binaryReader.ReadUInt32();
            this.reserved = binaryReader.ReadBytes(36);

            #endregion
        }

        #endregion

        #endregion
    }
}
