/*
 * Builds the fixed V1.0 resource-list header in memory and writes it at a position the caller
 * chooses. Numeric fields are plain uints. Text fields live in fixed-size byte buffers that
 * CustomConvert.StringToBytes fills with GB2312, and each text property decodes its whole buffer
 * back to a string when read. The constructor sets every settable field from its arguments.
 * WriteFile then seeks to the given address and writes all fields in layout order, ending with a
 * constant uint and 16 zero bytes.
 */
using System;
using System.Text;
using System.Data;

using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.ResourceList
{
    /// <summary>
    /// Fixed 128-byte file header for the V1.0 resource list.
    /// </summary>
    public class DARFileHeaderV1_0
    {
        /// <summary>
        /// 124 is StructSize minus this 4-byte CheckSum field itself.
        /// </summary>
        private uint checkSum = 124;
        /// <summary>
        /// The public setter lets a caller change the value written first in the header, and
        /// nothing here checks it against StructSize.
        /// </summary>
        public uint CheckSum
        {
            get
            {
                return checkSum;
            }
            set
            {
                checkSum = value;
            }
        }

        /// <summary>
        /// 4 CheckSum + 4 BlockID + 4 StructSize + 4 FileSize + 4 extension + 3×4 uints + 12 + 40 +
        /// 16 + 8 text bytes + 4 + 16 reserved = 128.
        /// </summary>
        private static uint structSize = (uint)128;
        /// <summary>
        /// Because it is static, every instance writes the same 128, which WriteFile puts at offset
        /// 8, right after BlockID.
        /// </summary>
        public static uint StructSize
        {
            get
            {
                return structSize;
            }
        }

        /// <summary>
        /// String fields are held in fixed-size byte arrays, so each one always takes exactly its
        /// array length on disk, however long the value assigned.
        /// </summary>
        private byte[] structID = new byte[4];
        /// <summary>
        /// Decodes all 4 buffer bytes, so any zero bytes left in the buffer come back as '\0'
        /// characters, and WriteFile writes them out again.
        /// </summary>
        public string BlockID
        {
            get
            {
                return Encoding.GetEncoding("GB2312").GetString(structID);
            }
            set
            {
                CustomConvert.StringToBytes(structID, value, "GB2312");
            }
        }

        private uint fileSize;
        /// <summary>
        /// Stored as given and written at offset 12; nothing here computes it from the stream.
        /// </summary>
        public uint FileSize
        {
            get
            {
                return fileSize;
            }
            set
            {
                fileSize = value;
            }
        }

        /// <summary>
        /// Sits at offset 16, between FileSize and Version.
        /// </summary>
        private byte[] fileExtension = new byte[4];
        public string FileExtension
        {
            get
            {
                return Encoding.GetEncoding("GB2312").GetString(fileExtension);
            }
            set
            {
                CustomConvert.StringToBytes(fileExtension, value, "GB2312");
            }
        }

        /// <summary>
        /// Version, Encryption and EncodingType follow at offsets 20, 24 and 28, each a plain uint
        /// taken from the constructor.
        /// </summary>
        private uint version;
        public uint Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        private uint encryption;
        public uint Encryption
        {
            get
            {
                return encryption;
            }
            set
            {
                encryption = value;
            }
        }

        private uint encodingType;
        public uint EncodingType
        {
            get
            {
                return encodingType;
            }
            set
            {
                encodingType = value;
            }
        }

        /// <summary>
        /// ModelID starts at offset 32 and ModelName at 44, so their 12 and 40 bytes end at 84,
        /// where UpdateTime begins.
        /// </summary>
        private byte[] modelID = new byte[12];
        public string ModelID
        {
            get
            {
                return Encoding.GetEncoding("GB2312").GetString(modelID);
            }
            set
            {
                CustomConvert.StringToBytes(modelID, value, "GB2312");
            }
        }

        private byte[] modelName = new byte[40];
        public string ModelName
        {
            get
            {
                return Encoding.GetEncoding("GB2312").GetString(modelName);
            }
            set
            {
                CustomConvert.StringToBytes(modelName, value, "GB2312");
            }
        }

        /// <summary>
        /// UpdateTime is held as text in a 16-byte buffer, not as a numeric time value.
        /// </summary>
        private byte[] updateTime = new byte[16];
        public string UpdateTime
        {
            get
            {
                return Encoding.GetEncoding("GB2312").GetString(updateTime);
            }
            set
            {
                CustomConvert.StringToBytes(updateTime, value, "GB2312");
            }
        }

        /// <summary>
        /// CorpTag occupies offsets 100 to 107, and the constant uint follows at 108.
        /// </summary>
        private byte[] corpTag = new byte[8];
        public string CorpTag
        {
            get
            {
                return Encoding.GetEncoding("GB2312").GetString(corpTag);
            }
            set
            {
                CustomConvert.StringToBytes(corpTag, value, "GB2312");
            }
        }

        /// <summary>
        /// Written as it stands between CorpTag and the reserved bytes; it is never set from
        /// outside.
        /// </summary>
        private uint m_n917760 = 917760;

        /// <summary>
        /// Never assigned after construction, so offsets 112 to 127 are always written as zeros.
        /// </summary>
        private byte[] reserved = new byte[16];

        /// <summary>
        /// The structID argument becomes BlockID. Each value goes through its property, so text
        /// arguments end up in the fixed buffers and are read back only by decoding those buffers.
        /// </summary>
        public DARFileHeaderV1_0(
            string structID,
            uint fileSize,
            string fileExtension,
            uint version,
            uint encryption,
            uint encodingType,
            string modelID,
            string modelName,
            string updateTime,
            string corpTag)
        {
            this.BlockID = structID;
            this.FileSize = fileSize;
            this.FileExtension = fileExtension;
            this.Version = version;
            this.Encryption = encryption;
            this.EncodingType = encodingType;
            this.ModelID = modelID;
            this.ModelName = modelName;
            this.UpdateTime = updateTime;
            this.CorpTag = corpTag;
        }

        /// <summary>
        /// Field order here is the on-disk layout. Each text field is written from its full
        /// fixed-size buffer, which keeps the header at 128 bytes.
        /// </summary>
        public void WriteFile(System.IO.BinaryWriter binaryWriter, uint fileHeaderAddress)
        {
            // Seeking first lets the header be written at any offset, whatever position the stream
            // was left at.
            binaryWriter.BaseStream.Position = fileHeaderAddress;
            binaryWriter.Write(CheckSum);
            // ToCharArray output is encoded with binaryWriter's own encoding rather than GB2312,
            // so the bytes written for each text field depend on how the writer was created.
            binaryWriter.Write(BlockID.ToCharArray());
            binaryWriter.Write(StructSize);
            binaryWriter.Write(FileSize);
            binaryWriter.Write(FileExtension.ToCharArray());
            binaryWriter.Write(Version);
            binaryWriter.Write(Encryption);
            binaryWriter.Write(EncodingType);
            binaryWriter.Write(ModelID.ToCharArray());
            binaryWriter.Write(ModelName.ToCharArray());
            binaryWriter.Write(UpdateTime.ToCharArray());
            binaryWriter.Write(CorpTag.ToCharArray());
            binaryWriter.Write(m_n917760);
            binaryWriter.Write(reserved);
        }
    }
}
