/*
 * Reads the fixed header at the front of a download-list file from a binary stream and exposes its
 * fields as read-only properties. Read seeks to a given address and fills the fields in order from
 * 4-byte integers and GB2312-decoded byte runs. The getters return the field defaults until Read
 * has run. ReadModelName opens a file by path and decodes only the model name, using the offset
 * that name has in Read's layout.
 */
using System;
using System.IO;
using System.Text;

using GARSAVO.LM.Utilities.Helpers;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.DownloadList
{
    /// <summary>
    /// 下载列表文件结构  文件头  128 Byte
    /// </summary>
    public class DADFileHeaderV1_0
    {
        /// <summary>
        /// 结构体大小 128 Byte
        /// </summary>
        private static uint structSize = 128;

        /// <summary>
        /// 校验
        /// </summary>
        private uint checkSum = 128;

        /// <summary>
        /// ID
        /// </summary>
        private string structID = string.Empty;

        /// <summary>
        /// 文件长度
        /// </summary>
        private uint fileSize;

        /// <summary>
        /// 文件扩展名
        /// </summary>
        private string fileExtension = string.Empty;

        /// <summary>
        /// 版本号
        /// </summary>
        private uint version;

        /// <summary>
        /// 加密标志
        /// </summary>
        private uint encryption;

        /// <summary>
        /// 编码类型
        /// </summary>
        private uint encodingType;

        /// <summary>
        /// 模型ID
        /// </summary>
        private string modelID = string.Empty;

        /// <summary>
        /// 模块名称
        /// </summary>
        private string modelName = string.Empty;

        /// <summary>
        /// 后台资源的更新时间
        /// </summary>
        private DateTime updateTime;

        /// <summary>
        /// 不明
        /// </summary>
        private string corpTag = string.Empty;

        /// <summary>
        /// 不明
        /// </summary>
        private uint allDownload;

        /// <summary>
        /// 资源总数
        /// </summary>
        private uint resourceNumber;

        /// <summary>
        /// 保留
        /// </summary>
        private Byte[] reserved = new byte[16];

        /// <summary>
        /// Like every getter below, this returns the initial field value until Read has been called
        /// on this instance.
        /// </summary>
        public uint CheckSum
        {
            get { return checkSum; }
        }

        public string StructID
        {
            get { return structID; }
        }

        /// <summary>
        /// Static, so it holds whatever the most recent Read on any instance stored, and 128 before
        /// any Read.
        /// </summary>
        public static uint StructSize
        {
            get { return structSize; }
        }

        public uint FileSize
        {
            get { return fileSize; }
        }

        public string FileExtension
        {
            get { return fileExtension; }
        }

        public uint Version
        {
            get { return version; }
        }

        public uint Encryption
        {
            get { return encryption; }
        }

        public uint EncodingType
        {
            get { return encodingType; }
        }

        public string ModelID
        {
            get { return modelID; }
        }

        public string ModelName
        {
            get { return modelName; }
        }

        public DateTime UpdateTime
        {
            get { return updateTime; }
        }

        public string CorpTag
        {
            get { return corpTag; }
        }

        public uint AllDownload
        {
            get { return allDownload; }
        }

        public uint ResourceNumber
        {
            get { return resourceNumber; }
        }

        /// <summary>
        /// 根据文件头地址读取该地址处的文件头结构并赋值
        /// </summary>
        /// <param name="binaryReader"></param>
        /// <param name="fileHeaderAddress"></param>
        public void Read(BinaryReader binaryReader, uint fileHeaderAddress)
        {
            // Setting Position makes fileHeaderAddress absolute from the start of the stream. Each
            // read below then advances the position, so the order of these statements fixes the
            // byte layout.
            binaryReader.BaseStream.Position = fileHeaderAddress;

            // Eight 4-byte values come first: checksum, ID, size, file size, extension, version,
            // encryption and encoding. That puts the model ID at offset 32 from the header start.
            checkSum = binaryReader.ReadUInt32();
            // The 4-byte ID and the extension keep any trailing NUL characters, unlike the longer
            // text fields below, which are trimmed.
            structID = Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes(4));
            // This overwrites the static structSize, so the value read here changes StructSize for
            // all instances and callers, not only this header.
            structSize = binaryReader.ReadUInt32();
            fileSize = binaryReader.ReadUInt32();
            fileExtension = Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes(4));
            version = binaryReader.ReadUInt32();
            encryption = binaryReader.ReadUInt32();
            encodingType = binaryReader.ReadUInt32();
            // The model ID occupies bytes 32–43 and the model name bytes 44–83. Trailing NUL
            // padding is removed with Trim('\0').
            modelID = Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes(12)).Trim('\0');
            modelName = Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes(40)).Trim('\0');
            // The 16 bytes at offset 84 are decoded as text and converted by
            // DateTimeHelper.GetDataTime with argument 1. The 8-byte tag follows at offset 100.
            updateTime = DateTimeHelper.GetDataTime(Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes(16)), 1);
            corpTag = Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes(8)).Trim('\0');
            allDownload = binaryReader.ReadUInt32();
            // Reading stops after the resource count, 116 bytes past fileHeaderAddress. The
            // reserved array is never filled from the stream.
            resourceNumber = binaryReader.ReadUInt32();
        }

        /// <summary>
        /// 通过文件全名在文件头中读取模型名称
        /// </summary>
        /// <param name="fileFullName"></param>
        /// <returns></returns>
        public static string ReadModelName(string fileFullName)
        {
            // The file is opened read-only, and the using blocks dispose the stream and reader
            // whether the name is returned or an exception escapes.
            using (FileStream fileStream = new FileStream(fileFullName, FileMode.Open, FileAccess.Read))
            {
                using (BinaryReader binaryReader = new BinaryReader(fileStream, Encoding.GetEncoding("GB2312")))
                {
                    // 44 is the model-name offset from Read: eight 4-byte fields (32 bytes) plus
                    // the 12-byte model ID. This assumes the header starts at byte 0 of the file.
                    binaryReader.BaseStream.Seek(44, SeekOrigin.Begin);
                    // Uses the same 40-byte decode and NUL trim as Read, so both paths give the
                    // same string for a header at offset 0.
                    string modelName = Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes(40)).Trim('\0');

                    return modelName;
                }
            }
        }
    }
}
