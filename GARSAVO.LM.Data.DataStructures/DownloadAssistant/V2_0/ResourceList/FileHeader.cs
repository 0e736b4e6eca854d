/*
 * Holds the fixed 128-byte header record of a resource list file and serializes it through a
 * BinaryWriter. Text fields live in fixed-width byte arrays and are exposed as GB2312 strings.
 * WriteFile lays every field out in order from a given offset, leaving the initial CheckSum value
 * in the first word. WriteCheckSum must be called afterwards on the same stream: it reads the
 * written header back, sums its bytes after the checksum word and overwrites that word.
 */
using System.IO;
using System.Text;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList
{
    #region 文件格式说明
    /**
     * 文件Header + 目录块 + 资源块 + 目录名称块 + 资源基本信息块 + 层次资源基本信息块
     * + 资源名称块 + 资源文件名称块 + 资源简介块 + 资源ID块/资源名称编码为GB2312编码
     */
    /**
     * 资源下载管理器，列表文件对象相应结构
     */
    #endregion

    /// <summary>
    /// 文档结构头
    /// </summary>
    class FileHeader
    {
        /// <summary>
        /// Width of the record as written: seven uint words (28 bytes) plus the 4, 4, 16, 32, 8 and
        /// 36 byte arrays (100 bytes) make 128. MakeSum also uses this value as its stop position.
        /// </summary>
        private static uint structSize = 128;
        /// <summary>
        /// This is only the value WriteFile emits first. WriteCheckSum replaces those four bytes in
        /// the stream but never updates this field.
        /// </summary>
        private uint checkSum = 128;
        /// <summary>
        /// 允许用户设置
        /// </summary>
        public uint CheckSum
        {
            get { return checkSum; }
            set { checkSum = value; }
        }

        /// <summary>
        /// The backing array is fixed at four bytes and the field is never reassigned, so the width
        /// stays the same whatever string is set.
        /// </summary>
        private byte[] structID = new byte[4];
        /// <summary>
        /// 该块数据结构 头四个字节为该块数据结构id("head")
        /// </summary>
        public string StructID
        {
            // Decodes the full array, not only the characters that were set.
            get { return Encoding.GetEncoding("GB2312").GetString(structID); }
            set { CustomConvert.StringToBytes(structID, value, "GB2312"); }
        }

        /// <summary>
        /// 块数据结构大小
        /// </summary>
        public static uint StructSize
        {
            // Static, so every header reports the same size regardless of its content.
            get { return structSize; }
        }

        private uint fileSize;
        /// <summary>
        /// 文件长度
        /// </summary>
        public uint FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }

        /// <summary>
        /// Like the other string fields, WriteFile writes this as characters, so it fills its four
        /// bytes only if the decoded text re-encodes to four bytes under the writer's encoding.
        /// </summary>
        private byte[] fileExtension = new byte[4];
        /// <summary>
        /// 存储文档Extension .DLT(Download Listen File Type)
        /// </summary>
        public string FileExtension
        {
            get { return Encoding.GetEncoding("GB2312").GetString(fileExtension); }
            set { CustomConvert.StringToBytes(fileExtension, value, "GB2312"); }
        }

        private uint version;
        /// <summary>
        /// 版本号
        /// </summary>
        public uint Version
        {
            get { return version; }
            set { version = value; }
        }

        private byte[] updateTime = new byte[16];
        /// <summary>
        /// 更新时间YYMMDDHHMMSS
        /// </summary>
        public string UpdateTime
        {
            get { return Encoding.GetEncoding("GB2312").GetString(updateTime); }
            set { CustomConvert.StringToBytes(updateTime, value, "GB2312"); }
        }

        private uint encryption;
        /// <summary>
        /// 加密方式
        /// </summary>
        public uint Encryption
        {
            get { return encryption; }
            set { encryption = value; }
        }

        private uint encodingType;
        /// <summary>
        /// 编码方式
        /// </summary>
        public uint EncodingType
        {
            get { return encodingType; }
            set { encodingType = value; }
        }

        private uint modelID;
        /// <summary>
        /// 地区代码
        /// </summary>
        public uint ModelID
        {
            get { return modelID; }
            set { modelID = value; }
        }

        private byte[] modelName = new byte[32];
        /// <summary>
        /// 地区名称
        /// </summary>
        public string ModelName
        {
            get { return Encoding.GetEncoding("GB2312").GetString(modelName); }
            set { CustomConvert.StringToBytes(modelName, value, "GB2312"); }
        }

        private byte[] corpTag = new byte[8];
        /// <summary>
        /// 企业代码
        /// </summary>
        public string CorpTag
        {
            get
            {
                return Encoding.GetEncoding("GB2312").GetString(corpTag);
            }
            set { CustomConvert.StringToBytes(corpTag, value, "GB2312"); }
        }

        /// <summary>
        /// Zero-filled padding that is never assigned; it brings the written record to exactly
        /// StructSize bytes.
        /// </summary>
        private byte[] reserved = new byte[36];


        /// <summary>
        /// 构造
        /// </summary>
        public FileHeader(uint fileSize,
            string fileExtension,
            uint version,
            string updateTime,
            uint encryption,
            uint encodingType,
            uint modelID,
            string modelName,
            string corpTag)
        {
            // StructID is fixed here rather than taken from the caller. The checksum is not a
            // constructor argument, so it stays at its initial value until WriteCheckSum rewrites
            // the stream.
            StructID = "head";
            FileSize = fileSize;
            FileExtension = fileExtension;
            Version = version;
            UpdateTime = updateTime;
            Encryption = encryption;
            EncodingType = encodingType;
            ModelID = modelID;
            ModelName = modelName;
            CorpTag = corpTag;
        }

        /// <summary>
        /// 写文件信息
        /// </summary>
        /// <param name="binaryWriter">BinaryWriter对象</param>
        /// <param name="fileHeaderAddress">开始寻址</param>
        public void WriteFile(BinaryWriter binaryWriter, uint fileHeaderAddress)
        {
            // Seeks to an absolute position, so the header can be written after the blocks that
            // follow it in the file.
            binaryWriter.BaseStream.Position = fileHeaderAddress;
            // Placeholder word at the start of the record; WriteCheckSum overwrites exactly these
            // four bytes.
            binaryWriter.Write(CheckSum);  
            
            // The writer's own encoding turns character arrays into bytes, so the byte width here
            // depends on the writer passed in.
            binaryWriter.Write(StructID.ToCharArray());
            binaryWriter.Write(StructSize);

            binaryWriter.Write(FileSize);
            binaryWriter.Write(FileExtension.ToCharArray());
            binaryWriter.Write(Version);
            binaryWriter.Write(UpdateTime.ToCharArray());
            binaryWriter.Write(Encryption);
            binaryWriter.Write(EncodingType);
            binaryWriter.Write(ModelID);
            binaryWriter.Write(ModelName.ToCharArray());
            binaryWriter.Write(CorpTag.ToCharArray());
            binaryWriter.Write(reserved);            
        }
        /// <summary>
        /// 写入校验和
        /// </summary>
        /// <param name="binaryReader">BinaryReader对象</param>
        /// <param name="binaryWriter">BinaryWriter对象</param>
        /// <param name="fileHeaderAddress">开始寻址</param>
        public void WriteCheckSum(BinaryReader binaryReader, BinaryWriter binaryWriter, uint fileHeaderAddress)
        {
            // The header must already be in the stream, because the sum is read back from the
            // written bytes rather than computed from the fields.
            uint value = this.MakeSum(binaryReader, fileHeaderAddress);
            binaryWriter.BaseStream.Position = fileHeaderAddress;
            binaryWriter.Write(value);
        }
        /// <summary>
        /// 获取校验和
        /// </summary>
        /// <param name="binaryReader">BinaryReader对象</param>
        /// <param name="fileHeaderAddress">开始寻址</param>
        /// <returns>返回校验和</returns>
        private uint MakeSum(BinaryReader binaryReader, uint fileHeaderAddress)
        {
            uint value = 0;
            // Starts after the checksum word so that the old checksum does not feed into the new
            // one.
            binaryReader.BaseStream.Position = fileHeaderAddress + 4;
            // The bound is the absolute position StructSize. For a header at offset 0 the loop
            // reads bytes 4 to 127, which is 124 bytes, so the sum is at most 124 × 255 = 31620
            // and cannot overflow a uint.
            while (binaryReader.BaseStream.Position < FileHeader.StructSize)
            {
                value = value + CustomConvert.ToUInt(binaryReader.ReadByte());
            }
            return value;
        }
    }
}
