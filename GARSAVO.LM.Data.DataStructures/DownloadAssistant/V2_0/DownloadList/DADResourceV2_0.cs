/*
 * Reads one resource record of a download list from a binary stream and can mark it as downloaded
 * in place. The record starts with a 4-byte GB2312 tag followed by six uint fields, 28 bytes in
 * all; the name lies in a separate name area and is found by adding the record's relative name
 * address to the caller's name-block address. ResourceIndex is the record's position within its
 * block, set by the constructor, and is not stored in the file.
 */
using System.Text;
using System.Data;
using System.IO;


namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.DownloadList
{
    public class DADResourceV2_0
    {
        private string structID = string.Empty;
        public string StructID
        {
            get
            {
                return structID;
            }
        }

        /// <summary>
        /// Static and shared by all instances; Read overwrites it with the size stored in each
        /// record it reads, so its value is the one from the last record read.
        /// </summary>
        private static uint structSize = (uint)64;
        public static uint StructSize
        {
            get
            {
                return structSize;
            }
        }

        private uint id;
        public uint ID
        {
            get
            {
                return id;
            }
        }

        private string name = string.Empty;
        public string Name
        {
            get
            {
                return name;
            }
        }

        private uint nameRAddress;
        public uint NameRAddress
        {
            get
            {
                return nameRAddress;
            }
        }

        private uint nameLength;
        public uint NameLength
        {
            get
            {
                return nameLength;
            }
        }

        private uint size;
        public uint Size
        {
            get
            {
                return size;
            }
        }

        private uint download;
        public uint Download
        {
            get
            {
                return download;
            }
        }

        private uint resourceIndex;
        public uint ResourceIndex
        {
            get
            {
                return resourceIndex;
            }
        }

        /// <summary>
        /// 28 bytes of read fields plus these 36 make up the 64-byte record.
        /// </summary>
        private byte[] reserved = new byte[(uint)36];

        public DADResourceV2_0(uint index)
        {
            this.resourceIndex = index;
        }

        public void Read(BinaryReader binaryReader, uint resourceBlockAddress, uint resourceNameBlockAddress)
        {
            binaryReader.BaseStream.Position = resourceBlockAddress;
            this.structID = Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes((int)4));
            structSize = binaryReader.ReadUInt32();
            this.id = binaryReader.ReadUInt32();
            this.nameRAddress = binaryReader.ReadUInt32();
            this.nameLength = binaryReader.ReadUInt32();
            this.size = binaryReader.ReadUInt32();
            this.download = binaryReader.ReadUInt32();

            // The name offset is relative to the name block; for a block at 2000 and nameRAddress
            // 16, reading starts at 2016 and takes nameLength bytes.
            binaryReader.BaseStream.Position = resourceNameBlockAddress + this.nameRAddress;
            this.name = Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes((int)this.nameLength));
        }

        /// <summary>
        /// Offset 24 is the download field: tag 0–3, size 4, id 8, name address 12, name length 16,
        /// size 20, download 24; only the file changes, not the in-memory field.
        /// </summary>
        public void WrideDownload(BinaryWriter binaryWriter, uint resourceAddress)
        {
            binaryWriter.BaseStream.Position = resourceAddress + 24;
            binaryWriter.Write((uint)1);
        }
    }
}
