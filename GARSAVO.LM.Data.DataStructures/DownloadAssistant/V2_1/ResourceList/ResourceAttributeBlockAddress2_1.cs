/*
 * A fixed 128-byte record that tells a reader where the resource name block and the content
 * summary block are and how long each is. Fields are set through the properties or the five-value
 * constructor. WriteFile then seeks to the given offset and writes them in layout order: the
 * four-character ID, six 4-byte values and 100 reserved bytes, which add up to StructSize.
 * Addresses and lengths are stored as given; nothing here checks them.
 */
using System.Text;
using System.IO;

using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList
{
    /// <summary>
    /// 级联地址块
    /// </summary>
    internal class ResourceAttributeBlockAddress2_1
    {
        /// <summary>
        /// 结构标识StructID 4byte 0~3
        /// </summary>
        private byte[] structID = new byte[4];
        /// <summary>
        /// 结构标识StructID
        /// </summary>
        /// <value>结构标识StructID。</value>
        public string StructID
        {
            set
            {
                // The target is the field's own 4-byte array, so the stored ID always occupies
                // exactly that buffer whatever text is assigned.
                CustomConvert.StringToBytes(this.structID, value, "GB2312");//确保值是byte[4]
            }
            get
            {
                // Decodes the four stored bytes as GB2312; with ASCII bytes this gives four
                // characters, which WriteFile writes back as four bytes.
                return (Encoding.GetEncoding("GB2312").GetString(this.structID));
            }
        }

        /// <summary>
        /// 本结构大小StructSize 4byte 4~7
        /// </summary>
        private static uint structSize = 128;
        /// <summary>
        /// 本结构大小StructSize
        /// </summary>
        /// <value>本结构大小StructSize。</value>
        public static uint StructSize
        {
            get
            {
                // Static and fixed at 128 for every instance. Adding it to this record's address
                // gives the byte after it, for example 4096 + 128 = 4224.
                return (ResourceAttributeBlockAddress2_1.structSize);
            }
        }

        /// <summary>
        /// 校验和CheckSum 4byte 8~11
        /// </summary>
        private uint checkSum = 128;
        /// <summary>
        /// 校验和CheckSum
        /// </summary>
        /// <value>校验和CheckSum。</value>
        public uint CheckSum
        {
            // Starts at 128 and is written exactly as last set; this class does not compute it
            // from the data.
            set
            {
                this.checkSum = value;
            }
            get
            {
                return (this.checkSum);
            }
        }

        /// <summary>
        /// 资源名称块的位置NameBlockAddress 4byte 12~15
        /// </summary>
        private uint nameBlockAddress;
        /// <summary>
        /// 资源名称块的位置NameBlockAddress
        /// </summary>
        /// <value>资源名称块的位置NameBlockAddress。</value>
        public uint NameBlockAddress
        {
            // Addresses are absolute file offsets supplied by the caller, and lengths are byte
            // counts. For adjacent blocks, the summary block starts at NameBlockAddress plus
            // NameBlockLength, for example 4224 + 300 = 4524.
            set
            {
                this.nameBlockAddress = value;
            }
            get
            {
                return (this.nameBlockAddress);
            }
        }

        /// <summary>
        /// 名称块长度NameBlockLength 16~19
        /// </summary>
        private uint nameBlockLength;
        /// <summary>
        /// 名称块长度NameBlockLength
        /// </summary>
        /// <value>名称块长度NameBlockLength。</value>
        public uint NameBlockLength
        {
            // A length of 0 is written as is and describes an empty block.
            set
            {
                this.nameBlockLength = value;
            }
            get
            {
                return (this.nameBlockLength);
            }
        }

        /// <summary>
        /// 资源摘要块的位置ContentSummaryBlockAddress 20~23
        /// </summary>
        private uint contentSummaryBlockAddress;
        /// <summary>
        /// 资源摘要块的位置ContentSummaryBlockAddress
        /// </summary>
        /// <value>资源摘要块的位置ContentSummaryBlockAddress。</value>
        public uint ContentSummaryBlockAddress
        {
            set
            {
                this.contentSummaryBlockAddress = value;
            }
            get
            {
                return (this.contentSummaryBlockAddress);
            }
        }
        /// <summary>
        /// 资源摘要块长度ContentSummaryBlockLength 24~27
        /// </summary>
        private uint contentSummaryBlockLength;
        /// <summary>
        /// 资源摘要块长度ContentSummaryBlockLength
        /// </summary>
        /// <value>资源摘要块长度ContentSummaryBlockLength。</value>
        public uint ContentSummaryBlockLength
        {
            set
            {
                this.contentSummaryBlockLength = value;
            }
            get
            {
                return (this.contentSummaryBlockLength);
            }
        }
        /// <summary>
        /// 保留Reserved 28~127
        /// </summary>
        private byte[] reserved = new byte[100];

        /// <summary>
        /// 构造
        /// </summary>
        public ResourceAttributeBlockAddress2_1()
        {
        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="structID">结构标识。</param>
        /// <param name="nameBlockAddress">名称块地址。</param>
        /// <param name="nameBlockLength">名称块长度。</param>
        /// <param name="contentSummaryBlockAddress">内容摘要地址。</param>
        /// <param name="contentSummaryBlockLength">内容摘要长度。</param>
        public ResourceAttributeBlockAddress2_1(string structID, uint nameBlockAddress, uint nameBlockLength, uint contentSummaryBlockAddress, uint contentSummaryBlockLength)
        {
            // Assigning through StructID stores the text in the 4-byte buffer rather than keeping
            // the string.
            StructID = structID;
            NameBlockAddress = nameBlockAddress;
            NameBlockLength = nameBlockLength;
            ContentSummaryBlockAddress = contentSummaryBlockAddress;
            // The checksum keeps its default of 128 unless CheckSum is set afterwards.
            ContentSummaryBlockLength = contentSummaryBlockLength;
        }
        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="binaryWriter">二进制数据写入器</param>
        /// <param name="resourceAttributeBlockAddress">资源属性地址块的地址</param>
        public void WriteFile(BinaryWriter binaryWriter, uint resourceAttributeBlockAddress)
        {
            //移动位置到StructID 4byte 0~3
            binaryWriter.BaseStream.Position = resourceAttributeBlockAddress;
            //结构标识 StructID 4byte 0~3   资源属性地址块
            binaryWriter.Write(StructID.ToCharArray());
            //本结构大小StructSize 4byte 4~7
            binaryWriter.Write(StructSize);
            //校验和CheckSum 4byte 8~11
            binaryWriter.Write(CheckSum);
            //名称块地址 NameBlockAddress 4byte 12~15
            binaryWriter.Write(NameBlockAddress);
            //名称块长度 NameBlockLength 16~19
            binaryWriter.Write(NameBlockLength);
            //摘要块地址ContentSummaryBlockAddress 20~23
            binaryWriter.Write(ContentSummaryBlockAddress);
            //摘要块长度ContentSummaryBlockLength 24~27
            binaryWriter.Write(ContentSummaryBlockLength);
            //保留Reserved 28~127
            binaryWriter.Write(reserved);
        }
    }
}
