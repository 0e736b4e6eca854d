using GARSAVO.LM.Utilities;
using GARSAVO.LM.Utilities.Helpers;
using System.IO;



namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.DownloadList
{
    /// <summary>
    /// 资源属性资源块
    /// </summary>
    public class DADResourceAttributeInfoV1_0
    {
        #region fields

        /// <summary>
        /// 校验值
        /// </summary>
        private uint checkSum = 44;

        /// <summary>
        /// 定义项目数
        /// </summary>
        private uint itemNum = 8;

        /// <summary>
        /// 定义url属性信息块地址
        /// </summary>
        private uint urlRAddress;

        /// <summary>
        /// 定义ID属性信息块地址
        /// </summary>
        private uint idRAddress;

        /// <summary>
        /// 定义name属性信息块地址
        /// </summary>
        private uint nameRAddress;

        /// <summary>
        /// 定义fistnode属性信息块地址
        /// </summary>
        private uint fistNodeRAddress;

        /// <summary>
        /// 定义size属性信息块地址
        /// </summary>
        private uint sizeRAddress;

        /// <summary>
        /// 预留空间
        /// </summary>
        private byte[] reserved = new byte[16];

        #endregion

        #region properties
        /// <summary>
        /// 校验值
        /// </summary>
        public uint CheckSum
        {
             get { return checkSum; }
        }
        /// <summary>
        /// 定义项目数
        /// </summary>
        public uint ItemNum
        {
            get { return itemNum; }
        }
        /// <summary>
        /// 定义url属性信息块地址
        /// </summary>
        public uint UrlRAddress
        {
            get { return urlRAddress; }
        }
        /// <summary>
        /// 定义ID属性信息块地址
        /// </summary>
        public uint IDRAddress
        {
            get { return idRAddress; }
        }
        /// <summary>
        /// 定义name属性信息块地址
        /// </summary>
        public uint NameRAddress
        {
            get { return nameRAddress; }
        }
        /// <summary>
        /// 定义fistnode属性信息块地址
        /// </summary>
        public uint FistNodeRAddress
        {
            get { return fistNodeRAddress; }
        }
        /// <summary>
        /// 定义size属性信息块地址
        /// </summary>
        public uint SizeRAddress
        {
            get { return sizeRAddress; }
        }
        #endregion

        /// <summary>
        /// 读取资源属性资源块信息
        /// </summary>
        /// <param name="binaryReader"></param>
        /// <param name="resourceAddress"></param>
        public void Read(System.IO.BinaryReader binaryReader, uint resourceAddress)
        {
            // Reads seven little-endian uints (28 bytes) from an absolute offset. The 16 reserved
            // bytes that follow are not read here; DADResourceV1_0 skips them, and this reserved
            // array stays zero.
            binaryReader.BaseStream.Position = resourceAddress;

            // The defaults of 44 and 8 hold only until Read. After that the file's values replace
            // them, without any check.
            checkSum = binaryReader.ReadUInt32();
            itemNum = binaryReader.ReadUInt32();

            // DADResourceV1_0 uses these addresses as field boundaries: each field's length is the
            // next address minus its own. They must therefore rise in this order.
            urlRAddress = binaryReader.ReadUInt32();
            idRAddress = binaryReader.ReadUInt32();
            nameRAddress = binaryReader.ReadUInt32();
            
            fistNodeRAddress = binaryReader.ReadUInt32();
            sizeRAddress = binaryReader.ReadUInt32();
        }
    }
}
