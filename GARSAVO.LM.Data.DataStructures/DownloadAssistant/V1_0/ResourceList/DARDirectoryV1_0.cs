/*
 * Describes one 48-byte directory record of a resource list and writes it into a binary stream. A
 * caller fills every field through the constructor or the setters, then calls WriteFile with two
 * absolute positions: one for the fixed-size record and one for the name text. The record holds
 * ten uint fields in a fixed order, 40 bytes, followed by 8 reserved bytes. The name length in the
 * record is not stored; it is recomputed from Name as a GB2312 byte count each time it is read.
 * WriteFile does not derive NameRAddress from the name position it is given, so the caller has to
 * keep the two consistent.
 */
using System;
using System.Text;
using System.IO;

using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.ResourceList
{
    public class DARDirectoryV1_0
    {
        /// <summary>
        /// First field written to the record; it stays at 44 unless a caller sets it.
        /// </summary>
        private uint checkSum = 44;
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
        /// Ten 4-byte fields written by WriteFile (40 bytes) plus the 8 reserved bytes give 48.
        /// </summary>
        private static uint structSize = (uint)48;
        public static uint StructSize
        {
            get
            {
                return structSize;
            }
        }

        /// <summary>
        /// Only a cache for the NameLength getter; no other code shown reads it.
        /// </summary>
        private uint nameLength;

        private uint nameRAddress;
        public uint NameRAddress
        {
            get
            {
                return nameRAddress;
            }
            set
            {
                nameRAddress = value;
            }
        }

        private uint subDirectoryRAddress;
        public uint SubDirectoryRAddress
        {
            get
            {
                return subDirectoryRAddress;
            }
            set
            {
                subDirectoryRAddress = value;
            }
        }

        private uint subDirectoryLength;
        public uint SubDirectoryLength
        {
            get
            {
                return subDirectoryLength;
            }
            set
            {
                subDirectoryLength = value;
            }
        }

        private uint resourceRAddress;
        public uint ResourceRAddress
        {
            get
            {
                return resourceRAddress;
            }
            set
            {
                resourceRAddress = value;
            }
        }

        private uint resourceLength;
        public uint ResourceLength
        {
            get
            {
                return resourceLength;
            }
            set
            {
                resourceLength = value;
            }
        }

        private uint type;
        public uint Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        private uint data;
        public uint Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        private uint parentIndex;
        public uint ParentIndex
        {
            get
            {
                return parentIndex;
            }
            set
            {
                parentIndex = value;
            }
        }

        private string name = string.Empty;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Recomputed on every read, so it always follows the current Name; an empty name gives 0,
        /// and a name of two GB2312 double-byte characters gives 4.
        /// </summary>
        public uint NameLength
        {
            get
            {
                return this.nameLength = (uint)Encoding.GetEncoding("GB2312").GetByteCount(this.name);
            }
        }

        /// <summary>
        /// Written as 8 zero bytes to fill the record out to StructSize.
        /// </summary>
        private byte[] reserved = new byte[8];

        public DARDirectoryV1_0(
            string name,
            uint nameRAddress,
            uint subDirectoryRAddress,
            uint subDirectoryLength,
            uint resourceRAddress,
            uint resourceLength,
            uint type,
            uint data,
            uint parentIndex)
        {
            this.Name = name;
            this.NameRAddress = nameRAddress;
            this.SubDirectoryRAddress = subDirectoryRAddress;
            this.SubDirectoryLength = subDirectoryLength;
            this.ResourceRAddress = resourceRAddress;
            this.ResourceLength = resourceLength;
            this.Type = type;
            this.Data = data;
            this.ParentIndex = parentIndex;
        }

        /// <summary>
        /// The two positions are absolute stream offsets chosen by the caller; the record goes at
        /// directoryAddress and the name at directoryNameAddress, and the order of the two writes
        /// does not matter as long as the regions do not overlap.
        /// </summary>
        public void WriteFile(BinaryWriter binaryWriter, uint directoryAddress, uint directoryNameAddress)
        {
            binaryWriter.BaseStream.Position = directoryAddress;
            binaryWriter.Write(CheckSum);
            binaryWriter.Write(this.NameRAddress);
            // The value is a GB2312 byte count, while the name bytes below come from the writer's
            // own encoding, so the two agree only when the writer was created with GB2312.
            binaryWriter.Write(this.NameLength);
            binaryWriter.Write(this.SubDirectoryRAddress);
            binaryWriter.Write(this.SubDirectoryLength);
            binaryWriter.Write(this.ResourceRAddress);
            binaryWriter.Write(this.ResourceLength);
            binaryWriter.Write(this.Type);
            binaryWriter.Write(this.Data);
            binaryWriter.Write(this.ParentIndex);
            binaryWriter.Write(this.reserved);

            // The name is written with no terminator or length prefix; a reader depends on the
            // NameLength field in the record to know where it ends.
            binaryWriter.BaseStream.Position = directoryNameAddress;
            binaryWriter.Write(this.Name.ToCharArray());
        }
    }
}
