/*
 * Describes the fixed 128-byte header at the start of the download info file and writes it through
 * a supplied BinaryWriter. Text fields are held as fixed-length byte arrays made by StringToBytes
 * in the header's codepage, and the properties decode them back to strings. Write emits the fields
 * in a fixed order, and SegmentInformation uses FileHeader.StructSize to place its records after
 * this header.
 */
namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.LocalFile
{
    using System;
    using System.IO;
    using System.Text;

    public class FileHeader
    {
        private uint checkSum = 0x7cU;
        private int version = 0x1000000;
        private byte[] extension = StringToBytes(new byte[4], "dat", codepage);
        private int encryption = 1;
        /// <summary>
        /// The "s" format with '-', 'T' and ':' removed leaves fourteen digits from year to second,
        /// stored in 16 bytes with two trailing zero bytes.
        /// </summary>
        private byte[] createTime = StringToBytes(new byte[0x10], DateTime.Now.ToString("s").Replace("-", "").Replace("T", "").Replace(":", ""), codepage);
        private byte[] corpTag = StringToBytes(new byte[8], "garsavo", codepage);
        /// <summary>
        /// 76 zero bytes fill the header out to StructSize.
        /// </summary>
        private byte[] reserved = new byte[0x4c];
        private static readonly byte[] structID = StringToBytes(new byte[4], "head", codepage);
        private static readonly int structSize = 0x80;
        private static readonly int codepage = 0x3a8;

        public uint CheckSum
        {
            get
            {
                return this.checkSum;
            }
        }

        public static int Codepage
        {
            get
            {
                return codepage;
            }
        }

        public string CorpTag
        {
            get
            {
                return Encoding.GetEncoding(codepage).GetString(this.corpTag);
            }
        }

        public string CreateTime
        {
            get
            {
                return Encoding.GetEncoding(codepage).GetString(this.createTime);
            }
        }

        public int Encryption
        {
            get
            {
                return this.encryption;
            }
        }

        public string Extension
        {
            get
            {
                return Encoding.GetEncoding(codepage).GetString(this.extension);
            }
        }

        public string StructID
        {
            get
            {
                return Encoding.GetEncoding(codepage).GetString(structID);
            }
        }

        public static int StructSize
        {
            get
            {
                return structSize;
            }
        }

        public int Version
        {
            get
            {
                return this.version;
            }
        }

        /// <summary>
        /// When each character encodes to one byte, the fields sum to 128: 4 checksum, 4 ID, 4
        /// size, 4 version, 4 extension, 4 encryption, 4 codepage, 16 create time, 8 tag and 76
        /// reserved. Any exception from the writer is caught and reported as false.
        /// </summary>
        public bool Write(BinaryWriter binaryWriter)
        {
            try
            {
                binaryWriter.Write(this.CheckSum);
                binaryWriter.Write(this.StructID.ToCharArray());
                binaryWriter.Write(StructSize);
                binaryWriter.Write(this.Version);
                binaryWriter.Write(this.Extension.ToCharArray());
                binaryWriter.Write(this.Encryption);
                binaryWriter.Write(Codepage);
                binaryWriter.Write(this.CreateTime.ToCharArray());
                binaryWriter.Write(this.CorpTag.ToCharArray());
                binaryWriter.Write(this.reserved);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Encodes value into a scratch array sized at two bytes per character of the longer of the
        /// two lengths, then copies exactly bytes.Length bytes into bytes and returns that same
        /// array. For example, "dat" into 4 bytes gives the three letters and one zero, and a
        /// longer encoding is cut off.
        /// </summary>
        public static byte[] StringToBytes(byte[] bytes, string value, int codepage)
        {
            byte[] bytes2 = new byte[2 * Math.Max(bytes.Length, value.Length)];
            Encoding.GetEncoding(codepage).GetBytes(value, 0, value.Length, bytes2, 0);
            int index = 0;
            while (index < bytes.Length)
            {
                bytes[index] = bytes2[index];
                index++;
            }
            return bytes;
        }
    }
}
