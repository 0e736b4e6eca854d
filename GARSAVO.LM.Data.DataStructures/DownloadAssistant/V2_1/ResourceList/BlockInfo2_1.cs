/*
 * Holds a 128-byte block-info record for a resource-list file and writes it to a stream, using the
 * same field order and sizes as BlockInfo. Callers fill every address, count and length property
 * first, because WriteFile only copies them out. It seeks to the given address and writes the
 * checksum, the ID characters, the size, fifteen block values and 56 reserved bytes.
 */
using System.Text;
using System.IO;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.LocalDataProviders.Caches;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList
{
    /// <summary>
    /// The class only writes the record; no method here reads it back.
    /// </summary>
    public class BlockInfo2_1
    {
        /// <summary> 校验和 </summary>
        private uint checkSum = 128;
        /// <summary> 结构ID，BKIB </summary>
        private byte[] structID = new byte[4];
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
        /// <summary> 资源块起始地址 </summary>
        private uint resourceBlockAddress;
        /// <summary> 资源数量 </summary>
        private uint resourceNumber;
        /// <summary> 资源属性块起始地址 </summary>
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
        /// <summary>
        /// 保留位
        /// </summary>
        private byte[] reserved = new byte[56];

        #region 属性

        /// <summary>
        /// 校验和
        /// </summary>
        public uint CheckSum
        {
            // Starts at 128 from the field initializer unless set. WriteFile writes it unchanged,
            // with no sum calculated here.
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
                // Decodes the four stored ID bytes with GB2312. WriteFile writes this string back,
                // so four single-byte characters are needed for the record to stay 128 bytes long.
                return Encoding.GetEncoding("GB2312").GetString(structID);
            }
            set
            {
                // The existing four-byte array is kept and handed to CustomConvert.StringToBytes
                // together with the value and the GB2312 encoding name.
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
                // The value is static and not reassigned in this class, so every instance reports
                // 128, and WriteFile writes that into the record.
                return structSize;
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
            // Seeks before writing, so the record always lands at blockInfoAddress and overwrites
            // whatever bytes are there.
            binaryWriter.BaseStream.Position = blockInfoAddress;

            // Offset 0: the checksum, written as a four-byte little-endian uint like every field
            // below.
            binaryWriter.Write(CheckSum);
            // Offset 4: the ID as characters in binaryWriter's encoding. All later offsets assume
            // this takes four bytes.
            binaryWriter.Write(StructID.ToCharArray());
            // Offset 8: StructSize, which is 128.
            binaryWriter.Write(StructSize);
            // Offsets 12 to 24: the directory block address, directory count, directory-name block
            // address and directory-name length.
            binaryWriter.Write(DirectoryBlockAddress);
            binaryWriter.Write(DirectoryNumber);
            binaryWriter.Write(DirectoryNameBlockAddress);
            binaryWriter.Write(DirectoryNameBlockLength);
            // Offsets 28 to 36: the resource block address, resource count and resource-attribute
            // block address.
            binaryWriter.Write(ResourceBlockAddress);
            binaryWriter.Write(ResourceNumber);
            binaryWriter.Write(ResourceAttributeBlockAddress);
            // Offsets 40 to 68: address and length pairs for the school, grade, subject and
            // publisher blocks.
            binaryWriter.Write(SchoolBlockAddress);
            binaryWriter.Write(SchoolBlockLength);
            binaryWriter.Write(GradeBlockAddress);
            binaryWriter.Write(GradeBlockLength);
            binaryWriter.Write(SubjectBlockAddress);
            binaryWriter.Write(SubjectBlockLength);
            binaryWriter.Write(PublisherBlockAddress);
            binaryWriter.Write(PublisherBlockLength);
            // Offset 72: 56 reserved bytes, so the record totals 72 + 56 = 128 bytes.
            binaryWriter.Write(reserved);
        }

        #endregion

        #endregion
    }
}
