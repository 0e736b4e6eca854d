/*
 * Reads the 128-byte header of a V2.0 download list from a given address and exposes its fields as
 * properties. Read consumes the bytes in a fixed order: checksum, structure ID, block size, file
 * size, extension, version, a 16-byte update-time text, encryption flag, encoding type, module ID,
 * a 32-byte module name, an 8-byte vendor tag and 36 reserved bytes. Text fields are kept as raw
 * byte arrays and decoded as GB2312 each time their properties are read.
 */
using System;
using System.Text;
using System.IO;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Utilities.Helpers;



namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.DownloadList
{
    /// <summary>
    /// 资源下载列表文件头结构
    /// </summary>
    public class DADFileHeaderV2_0
    {
        private uint checkSum = 128;//校验和
        private byte[] structID = new byte[4];//结构标识
        private uint fileSize;//包所占文件的实际大小
        private byte[] fileExtension = new byte[4];//文件后缀
        private uint version;
        private DateTime resourceListUpdateTime;//资源列表更新时间
        private uint encryption;//是否加密
        private uint encoding;//文件编码方式
        private uint modelID;//模块id
        private byte[] modelName = new byte[32];//模块名称
        private byte[] corpTag = new byte[8];//生产商标签
        private byte[] reserved = new byte[36];//保留

        /// <summary>
        /// 校验和
        /// </summary>
        public uint CheckSum
        {
            get { return checkSum; }
            set { checkSum = value; }
        }

        /// <summary>
        /// 作为块ID被识别的
        /// </summary>
        public string StructID
        {
            get { return Encoding.GetEncoding("GB2312").GetString(structID); }
            set { CustomConvert.StringToBytes(structID, value, "GB2312"); }
        }

        /// <summary>
        /// 结构标识定义的块大小
        /// </summary>
        private static uint structSize = 128;

        /// <summary>
        /// 块大小
        /// </summary>
        public static uint StructSize
        {
            // Reads the static field, so the result is the block size from the latest Read on any
            // instance, or 128 before any read.
            get { return structSize; }
        }


        public uint FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }

        public string FileExtension
        {
            get { return Encoding.GetEncoding("GB2312").GetString(fileExtension); }
            set { CustomConvert.StringToBytes(fileExtension, value, "GB2312"); }
        }

        public uint Version
        {
            get { return version; }
            set { version = value; }
        }

        public DateTime ResourceListUpdateTime
        {
            get { return resourceListUpdateTime; }
            set { resourceListUpdateTime = value; }
        }

        public uint Encryption
        {
            get { return encryption; }
            set { encryption = value; }
        }

        public uint EncodingType
        {
            get { return encoding; }
            set { encoding = value; }
        }

        public uint ModelID
        {
            get { return modelID; }
            set { modelID = value; }
        }

        public string ModelName
        {
            get
            {
                string modelname = Encoding.GetEncoding("GB2312").GetString(modelName);
                // Only ModelName strips trailing NUL padding; StructID, FileExtension and CorpTag
                // return every stored byte as a character.
                return modelname.TrimEnd(new char[]{'\0'});
            }
            set { CustomConvert.StringToBytes(modelName, value, "GB2312"); }
        }

        public string CorpTag
        {
            get { return Encoding.GetEncoding("GB2312").GetString(corpTag); }
            set { CustomConvert.StringToBytes(corpTag, value, "GB2312"); }
        }

        public byte[] Reserved
        {
            get { return reserved; }
            set { reserved = value; }
        }

        /// <summary>
        /// 读取资源下载列表文件头结构
        /// </summary>
        /// <param name="binaryReader"></param>
        /// <param name="fileHeaderAddress"></param>
        public void Read(System.IO.BinaryReader binaryReader, uint fileHeaderAddress)
        {
            // The position is set absolutely, so Read does not depend on where earlier reads left
            // the stream.
            binaryReader.BaseStream.Position = fileHeaderAddress;

            //校验和
            CheckSum = binaryReader.ReadUInt32();
            //结构标识
            structID = binaryReader.ReadBytes(4);
            //结构标识定义的块大小 
            structSize = binaryReader.ReadUInt32();
            //包所占文件的实际大小
            fileSize = binaryReader.ReadUInt32();
            //文件后缀
            fileExtension = binaryReader.ReadBytes(4);
            //文件版本
            Version = binaryReader.ReadUInt32();
            //资源列表更新时间
            ResourceListUpdateTime = DateTimeHelper.GetDataTime(Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes(16)), 1);
            //是否加密
            Encryption = binaryReader.ReadUInt32();
            //编码方式
            EncodingType = binaryReader.ReadUInt32();
            //模块ID
            ModelID = binaryReader.ReadUInt32();
            //模块名称
            modelName = binaryReader.ReadBytes(32);
            //生产商标签
            corpTag = binaryReader.ReadBytes(8);
            //整体保留区
            reserved = binaryReader.ReadBytes(36);
        }
    }
}
