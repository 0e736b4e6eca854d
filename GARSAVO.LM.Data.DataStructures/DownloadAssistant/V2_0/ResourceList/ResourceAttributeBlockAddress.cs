/*
 * Describes the 128-byte attribute-address block of a V2.0 resource list, which points to a
 * resource's name block and content summary block and records their lengths. Instances are built
 * empty or through the constructor that fills every property. WriteFile then serializes them at an
 * absolute address; the type has no reader.
 */
using System.Text;
using System.IO;
using GARSAVO.LM.Utilities;



namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList
{
    /// <summary>
    /// 资源属性块地址
    /// </summary>
    internal class ResourceAttributeBlockAddress
    {
        private byte[] structID = new byte[4];
        private uint checkSum = 128;//校验和
        private uint nameBlockAddress;
        private uint nameBlockLength;
        private uint contentSummaryBlockAddress;
        private uint contentSummaryBlockLength;
        /// <summary>
        /// Padding that nothing assigns; WriteFile writes it as is.
        /// </summary>
        private byte[] reserved = new byte[100];

        public string StructID
        {
            get { return System.Text.Encoding.GetEncoding("GB2312").GetString(structID); }
            set { CustomConvert.StringToBytes(structID, value, "GB2312"); }
        }

        //结构大小
        private static uint structSize = 128;       
        public static uint StructSize
        {
            get { return structSize; }
        }

        public uint CheckSum
        {
            get { return checkSum; }
            set { checkSum = value; }
        }

        public uint NameBlockAddress
        {
            get { return nameBlockAddress; }
            set { nameBlockAddress = value; }
        }

        public uint NameBlockLength
        {
            get { return nameBlockLength; }
            set { nameBlockLength = value; }
        }

        public uint ContentSummaryBlockAddress
        {
            get { return contentSummaryBlockAddress; }
            set { contentSummaryBlockAddress = value; }
        }

        public uint ContentSummaryBlockLength
        {
            get { return contentSummaryBlockLength; }
            set { contentSummaryBlockLength = value; }
        }

        public ResourceAttributeBlockAddress()
        {
        }

        /// <summary>
        /// Takes the ID as text; the StructID setter copies it into the four-byte array as GB2312.
        /// </summary>
        public ResourceAttributeBlockAddress(string structID, uint nameBlockAddress, uint nameBlockLength, uint contentSummaryBlockAddress, uint contentSummaryBlockLength)
        {
            StructID = structID;
            NameBlockAddress = nameBlockAddress;
            NameBlockLength = nameBlockLength;
            ContentSummaryBlockAddress = contentSummaryBlockAddress;
            ContentSummaryBlockLength = contentSummaryBlockLength;
        }


        /// <summary>
        /// 资源属性块地址结构写入文件
        /// </summary>
        /// <param name="binaryWriter"></param>
        /// <param name="resourceAttributeBlockAddress"></param>
        public void WriteFile(BinaryWriter binaryWriter, uint resourceAttributeBlockAddress)
        {
            binaryWriter.BaseStream.Position = resourceAttributeBlockAddress;

            // Here the ID comes first and the checksum only after the block size, so the layout is
            // ID, size, checksum, then the two address-and-length pairs.
            binaryWriter.Write(StructID.ToCharArray());
            // The block reaches 128 bytes as 4 ID bytes, six four-byte values and 100 reserved
            // bytes; this holds only when the ID encodes to four bytes in the writer's encoding.
            binaryWriter.Write(StructSize);

            //校验和
            binaryWriter.Write(CheckSum);
            //资源名称块地址
            binaryWriter.Write(NameBlockAddress);
            //资源名称块长度
            binaryWriter.Write(NameBlockLength);
            //内容提要块地址
            binaryWriter.Write(ContentSummaryBlockAddress);
            //内容提要块长度
            binaryWriter.Write(ContentSummaryBlockLength);

            //保留
            binaryWriter.Write(reserved);
        }
    }
}
