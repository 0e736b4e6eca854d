/*
 * Holds the fields of the level-zero block of a V1.0 resource list and writes them to a file at a
 * given address; the type has settable properties and no reader. The block records where the
 * directory, directory name, directory index, resource and publisher blocks lie, along with counts
 * and lengths, and reserved bytes pad it to 128. WriteFile serializes whatever the properties hold
 * at the time of the call.
 */
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Utilities.Helpers;
using System.Text;
using System.IO;




namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.ResourceList
{
    /// <summary>
    /// 资源列表块块定义
    /// </summary>
    public class DARBlockInfoV1_0
    {
        #region fields

        private uint checkSum = 124;
        /// <summary>
        /// Four bytes of block ID text, read and written through the BlockID property as GB2312.
        /// </summary>
        private byte[] blockID = new byte[4];

        private uint directoryBlockAddress;
        private uint rootSubDirectoryLength;
        private uint directoryNameBlockAddress;
        private uint directoryIndexAddress;

        private uint resourceBlockAddress;
        private uint resourceNumber;

        private uint publisherNameBlockAddress;
        private uint publisherNameBlockLength;

        private uint publisherIDBlockAddress;
        private uint publisherIDBlockLength;

        /// <summary>
        /// 保留
        /// </summary>
        private byte[] reserved = new byte[72];

        #endregion

        #region properties
        /// <summary>
        /// 校验和
        /// </summary>
        public uint CheckSum
        {
            get { return checkSum; }
            set { checkSum = value; }
        }

        /// <summary>
        /// 块ID 文件后缀识别
        /// </summary>
        public string BlockID
        {
            // Decodes all four stored bytes, so any NUL padding in the array stays in the returned
            // string.
            get { return Encoding.GetEncoding("GB2312").GetString(blockID); }
            set { CustomConvert.StringToBytes(blockID, value, "GB2312"); }
        }

        /// <summary>
        /// 目录块地址
        /// </summary>
        public uint DirectoryBlockAddress
        {
            get { return directoryBlockAddress; }
            set { directoryBlockAddress = value; }
        }

        /// <summary>
        /// 根目录的子项目总数
        /// </summary>
        public uint RootSubDirectoryLength
        {
            get { return rootSubDirectoryLength; }
            set { rootSubDirectoryLength = value; }
        }

        /// <summary>
        /// 目录名字块地址
        /// </summary>
        public uint DirectoryNameBlockAddress
        {
            get { return directoryNameBlockAddress; }
            set { directoryNameBlockAddress = value; }
        }

        /// <summary>
        /// 目录索引地址
        /// </summary>
        public uint DirectoryIndexAddress
        {
            get { return directoryIndexAddress; }
            set { directoryIndexAddress = value; }
        }

        /// <summary>
        /// 资源块地址
        /// </summary>
        public uint ResourceBlockAddress
        {
            get { return resourceBlockAddress; }
            set { resourceBlockAddress = value; }
        }

        /// <summary>
        /// 资源数量 
        /// </summary>
        public uint ResourceNumber
        {
            get { return resourceNumber; }
            set { resourceNumber = value; }
        }

        /// <summary>
        /// 资源发布商名称块地址
        /// </summary>
        public uint PublisherNameBlockAddress
        {
            get { return publisherNameBlockAddress; }
            set { publisherNameBlockAddress = value; }
        }

        /// <summary>
        /// 资源发布商名称块长度
        /// </summary>
        public uint PublisherNameBlockLength
        {
            get { return publisherNameBlockLength; }
            set { publisherNameBlockLength = value; }
        }

        /// <summary>
        /// 资源发布商ID块地址
        /// </summary>
        public uint PublisherIDBlockAddress
        {
            get { return publisherIDBlockAddress; }
            set { publisherIDBlockAddress = value; }
        }

        /// <summary>
        /// 资源发布商ID块长度
        /// </summary>
        public uint PublisherIDBlockLength
        {
            get { return publisherIDBlockLength; }
            set { publisherIDBlockLength = value; }
        }

        /// <summary>
        /// 结构大小
        /// </summary>
        public static uint StructSize
        {
            get { return structSize; }
        }
        #endregion

        #region methods
        /// <summary>
        /// 资源列表零级块写入文件
        /// </summary>
        /// <param name="binaryWriter"></param>
        /// <param name="blockInfoAddress"></param>
        public void WriteFile(BinaryWriter binaryWriter, uint blockInfoAddress)
        {
            // The position is set absolutely, so the block can be written after other blocks
            // without depending on where the last write ended.
            binaryWriter.BaseStream.Position = blockInfoAddress;

            binaryWriter.Write(CheckSum);
            // The ID goes out as characters through the writer's own encoding, so it takes four
            // bytes only if each of its four characters encodes to one byte.
            binaryWriter.Write(BlockID.ToCharArray());
            binaryWriter.Write(StructSize);

            binaryWriter.Write(DirectoryBlockAddress);
            binaryWriter.Write(RootSubDirectoryLength);
            // The written order differs from the property order: the directory index address comes
            // before the directory name block address, and the resource number precedes the
            // resource block address.
            binaryWriter.Write(DirectoryIndexAddress);

            binaryWriter.Write(DirectoryNameBlockAddress);
            binaryWriter.Write(ResourceNumber);
            binaryWriter.Write(ResourceBlockAddress);

            binaryWriter.Write(PublisherNameBlockAddress);
            binaryWriter.Write(PublisherNameBlockLength);

            // ResourceNumber is written again here, between the publisher name pair and the
            // publisher ID pair; dropping either write would shift every later field and the block
            // size.
            binaryWriter.Write(ResourceNumber);
            binaryWriter.Write(PublisherIDBlockAddress);
            binaryWriter.Write(PublisherIDBlockLength);


            // The 72 reserved bytes complete the block: 4 ID bytes plus thirteen four-byte values
            // is 56, and 56 + 72 = 128.
            binaryWriter.Write(reserved);
        }
        #endregion

        #region 资源列表零级块，资源列表默认版本
        /// <summary>
        /// Static and shared by all instances; WriteFile writes this value into each block.
        /// </summary>
        private static uint structSize = 128;//结构大小
        #endregion
    }
}
