/*
 * Holds the 128-byte block-info record of a resource-list binary file and writes it to a stream.
 * The record says where the directory, directory-name, resource, resource-attribute, school,
 * grade, subject and publisher blocks start, and how many entries or bytes they hold. Nothing here
 * computes those values: callers set each property and then call WriteFile. WriteFile seeks to the
 * given address and emits the fields as uints in a fixed order, with the ID written as characters
 * and 56 reserved bytes last.
 */
using System.Text;
using System.IO;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.LocalDataProviders.Caches;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList
{
    /// <summary>
    /// The class only writes the record; no method here reads it back.
    /// </summary>
    public class BlockInfo
    {
        /// <summary> 校验和 </summary>
        private uint checkSum = 128;
        /// <summary> 结构ID，BKIB </summary>
        private byte[] structID = new byte[4];
        /// <summary>
        /// 保留
        /// </summary>
        private byte[] reserved = new byte[56];
        /// <summary>
        /// 本结构大小
        /// </summary>
        private static uint structSize = 128;
        /// <summary> 资源目录块起始地址 </summary>
        private uint directoryBlockAddress;
        /// <summary> 资源目录数量 </summary>
        private uint directoryNumber;
        /// <summary> 资源目录块名称起始地址 </summary>
        private uint directoryNameBlockAddress;
        /// <summary> 资源目录块名称长度 </summary>
        private uint directoryNameBlockLength;
        /// <summary>
        /// 资源块起始地址
        /// </summary>
        private uint resourceBlockAddress;
        /// <summary>
        /// 资源数量
        /// </summary>
        private uint resourceNumber;
        /// <summary>
        /// 资源属性块起始地址
        /// </summary>
        private uint resourceAttributeBlockAddress;
        /// <summary>
        /// 学校块起始地址
        /// </summary>
        private uint schoolBlockAddress;
        /// <summary>
        /// 学校块长度
        /// </summary>
        private uint schoolBlockLength;
        /// <summary>
        /// 年级块起始地址
        /// </summary>
        private uint gradeBlockAddress;
        /// <summary>
        /// 年级块长度
        /// </summary>
        private uint gradeBlockLength;
        /// <summary>
        /// 学科块起始地址
        /// </summary>
        private uint subjectBlockAddress;
        /// <summary>
        /// 学科块长度
        /// </summary>
        private uint subjectBlockLength;
        /// <summary>
        /// 出版社块起始地址
        /// </summary>
        private uint publisherBlockAddress;
        /// <summary>
        /// 出版社块长度
        /// </summary>
        private uint publisherBlockLength;

        #region 属性

        /// <summary>
        /// 校验和
        /// </summary>
        public uint CheckSum
        {
            // Starts at 128 from the field initializer. WriteFile writes whatever value is set
            // here and computes no sum over the record.
            get
            {
                return this.checkSum;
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
                // Decodes the four ID bytes as GB2312. WriteFile writes this decoded string back
                // as characters, so the record stays at 128 bytes only when it decodes to four
                // single-byte characters.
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
                // The static value is never changed in this class, so every instance reports 128,
                // and WriteFile writes that same 128 into the record.
                return BlockInfo.structSize;
            }
        }

        /// <summary>
        /// 资源目录块起始地址
        /// </summary>
        public uint DirectoryBlockAddress
        {
            get
            {
                return this.directoryBlockAddress;
            }
            set
            {
                this.directoryBlockAddress = value;
            }
        }

        /// <summary>
        /// 资源目录数量
        /// </summary>
        public uint DirectoryNumber
        {
            get
            {
                return this.directoryNumber;
            }
            set
            {
                this.directoryNumber = value;
            }
        }

        /// <summary>
        /// 资源目录块名称起始地址
        /// </summary>
        public uint DirectoryNameBlockAddress
        {
            get
            {
                return this.directoryNameBlockAddress;
            }
            set
            {
                this.directoryNameBlockAddress = value;
            }
        }

        /// <summary>
        /// 资源目录块名称长度
        /// </summary>
        public uint DirectoryNameBlockLength
        {
            get
            {
                return this.directoryNameBlockLength;
            }
            set
            {
                this.directoryNameBlockLength = value;
            }
        }

        /// <summary>
        /// 资源块起始地址，从此地址读取V1_3资源集合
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
        /// 资源属性块起始地址
        /// </summary>
        public uint ResourceAttributeBlockAddress
        {
            get
            {
                return this.resourceAttributeBlockAddress;
            }
            set
            {
                this.resourceAttributeBlockAddress = value;
            }
        }

        /// <summary>
        /// 学校块起始地址
        /// </summary>
        public uint SchoolBlockAddress
        {
            get
            {
                return this.schoolBlockAddress;
            }
            set
            {
                this.schoolBlockAddress = value;
            }
        }

        /// <summary>
        /// 学校块长度
        /// </summary>
        public uint SchoolBlockLength
        {
            get
            {
                return this.schoolBlockLength;
            }
            set
            {
                this.schoolBlockLength = value;
            }
        }

        /// <summary>
        /// 年级块起始地址
        /// </summary>
        public uint GradeBlockAddress
        {
            get
            {
                return this.gradeBlockAddress;
            }
            set
            {
                this.gradeBlockAddress = value;
            }
        }

        /// <summary>
        /// 年级块长度
        /// </summary>
        public uint GradeBlockLength
        {
            get
            {
                return this.gradeBlockLength;
            }
            set
            {
                this.gradeBlockLength = value;
            }
        }

        /// <summary>
        /// 学科块起始地址
        /// </summary>
        public uint SubjectBlockAddress
        {
            get
            {
                return this.subjectBlockAddress;
            }
            set
            {
                this.subjectBlockAddress = value;
            }
        }

        /// <summary>
        /// 学科块长度
        /// </summary>
        public uint SubjectBlockLength
        {
            get
            {
                return this.subjectBlockLength;
            }
            set
            {
                this.subjectBlockLength = value;
            }
        }

        /// <summary>
        /// 出版社块起始地址
        /// </summary>
        public uint PublisherBlockAddress
        {
            get
            {
                return this.publisherBlockAddress;
            }
            set
            {
                this.publisherBlockAddress = value;
            }
        }

        /// <summary>
        /// 出版社块长度
        /// </summary>
        public uint PublisherBlockLength
        {
            get
            {
                return this.publisherBlockLength;
            }
            set
            {
                this.publisherBlockLength = value;
            }
        }
        #endregion

        #region 方法

        #region 写文件

        /// <summary>
        /// 从DARResourceBlockInfoV2_3属性按V2_3格式向Stream写数据
        /// </summary>
        /// <param name="binaryWriter">打开的文件二进制流</param>
        /// <param name="blockInfoAddress">信息头起始地址</param>
        public void WriteFile(BinaryWriter binaryWriter, uint blockInfoAddress)
        {
            // Seeks to blockInfoAddress first, so the writer's earlier position does not matter
            // and any bytes already there are overwritten.
            binaryWriter.BaseStream.Position = blockInfoAddress;

            // Offset 0 holds the checksum. Every uint below takes four bytes, little-endian, as
            // BinaryWriter writes them.
            binaryWriter.Write(this.CheckSum);
            // Offset 4 holds the ID as characters in binaryWriter's own encoding. Four single-byte
            // characters keep all later offsets as listed below.
            binaryWriter.Write(this.StructID.ToCharArray());
            // Offset 8 holds the static size, 128.
            binaryWriter.Write(BlockInfo.StructSize);
            // Offsets 12, 16, 20 and 24 hold the directory block address, the directory count, the
            // directory-name block address and that block's length.
            binaryWriter.Write(this.DirectoryBlockAddress);
            binaryWriter.Write(this.DirectoryNumber);
            binaryWriter.Write(this.DirectoryNameBlockAddress);
            binaryWriter.Write(this.DirectoryNameBlockLength);
            // Offsets 28, 32 and 36 hold the resource block address, the resource count and the
            // resource-attribute block address. No length is stored for the attribute block.
            binaryWriter.Write(this.ResourceBlockAddress);
            binaryWriter.Write(this.ResourceNumber);
            binaryWriter.Write(this.ResourceAttributeBlockAddress);
            // Offsets 40 to 68 hold address and length pairs for the school, grade, subject and
            // publisher blocks, in that order.
            binaryWriter.Write(this.SchoolBlockAddress);
            binaryWriter.Write(this.SchoolBlockLength);
            binaryWriter.Write(this.GradeBlockAddress);
            binaryWriter.Write(this.GradeBlockLength);
            binaryWriter.Write(this.SubjectBlockAddress);
            binaryWriter.Write(this.SubjectBlockLength);
            binaryWriter.Write(this.PublisherBlockAddress);
            binaryWriter.Write(this.PublisherBlockLength);
            // Offset 72 holds the 56 reserved bytes, which brings the record to 72 + 56 = 128
            // bytes, the value reported by StructSize.
            binaryWriter.Write(this.reserved);
        }

        #endregion

        #endregion
    }
}
