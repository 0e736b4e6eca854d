/*
 * Holds the fixed V1.0 resource attribute record and writes it at a given position. The record has
 * eight relative addresses, one per attribute text, and an index. The parameterless constructor
 * leaves every address and Index at zero, so callers fill them through the properties before
 * calling WriteFile. WriteFile seeks and writes the fields in layout order.
 */
using System;
using System.IO;

using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.ResourceList
{
    public class DARResourceAttributeInfoV1_0
    {
        /// <summary>
        /// 104 is StructSize, 108, less this 4-byte field.
        /// </summary>
        private uint checkSum = 104;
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
        /// 4 CheckSum + 4 ItemNum + 8 addresses (32) + 4 Index + 64 reserved = 108. WriteFile does
        /// not write this value into the record, unlike the header's StructSize.
        /// </summary>
        private static uint structSize = (uint)108;
        public static uint StructSize
        {
            get
            {
                return structSize;
            }
        }

        /// <summary>
        /// Read-only and fixed at 8, which equals the number of RAddress fields written after it.
        /// </summary>
        private uint itemNum = 8;
        public uint ItemNum
        {
            get
            {
                return itemNum;
            }
        }

        /// <summary>
        /// The eight RAddress fields sit at offsets 8 through 36 in declaration order. For example,
        /// VersionRAddress, the eighth, lands at 8 + 7×4 = 36.
        /// </summary>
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

        private uint publisherRAddress;
        public uint PublisherRAddress
        {
            get
            {
                return publisherRAddress;
            }
            set
            {
                publisherRAddress = value;
            }
        }

        private uint teacherRAddress;
        public uint TeacherRAddress
        {
            get
            {
                return teacherRAddress;
            }
            set
            {
                teacherRAddress = value;
            }
        }

        private uint updateTimeRAddress;
        public uint UpdateTimeRAddress
        {
            get
            {
                return updateTimeRAddress;
            }
            set
            {
                updateTimeRAddress = value;
            }
        }

        private uint isbnRAddress;
        public uint ISBNRAddress
        {
            get
            {
                return isbnRAddress;
            }
            set
            {
                isbnRAddress = value;
            }
        }

        private uint uriRAddress;
        public uint UriRAddress
        {
            get
            {
                return uriRAddress;
            }
            set
            {
                uriRAddress = value;
            }
        }

        private uint idRAddress;
        public uint IDRAddress
        {
            get
            {
                return idRAddress;
            }
            set
            {
                idRAddress = value;
            }
        }

        private uint versionRAddress;
        public uint VersionRAddress
        {
            get
            {
                return versionRAddress;
            }
            set
            {
                versionRAddress = value;
            }
        }

        /// <summary>
        /// Written at offset 40, right after the last address.
        /// </summary>
        private uint index;
        public uint Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        /// <summary>
        /// Zero padding covering offsets 44 to 107.
        /// </summary>
        private byte[] reserved = new byte[(uint)64];

        /// <summary>
        /// Sets nothing, so CheckSum starts at 104, ItemNum at 8, and every other value at zero.
        /// </summary>
        public DARResourceAttributeInfoV1_0()
        {
        }

        /// <summary>
        /// After the call the stream sits at resourceAttributeInfoAddress + 108, since every write
        /// here has a fixed size.
        /// </summary>
        public void WriteFile(BinaryWriter binaryWriter, uint resourceAttributeInfoAddress)
        {
            binaryWriter.BaseStream.Position = resourceAttributeInfoAddress;
            binaryWriter.Write(CheckSum);
            binaryWriter.Write(this.ItemNum);
            binaryWriter.Write(this.NameRAddress);
            binaryWriter.Write(this.PublisherRAddress);
            binaryWriter.Write(this.TeacherRAddress);
            binaryWriter.Write(this.UpdateTimeRAddress);
            binaryWriter.Write(this.ISBNRAddress);
            binaryWriter.Write(this.UriRAddress);
            binaryWriter.Write(this.IDRAddress);
            binaryWriter.Write(this.VersionRAddress);
            binaryWriter.Write(this.Index);
            binaryWriter.Write(reserved);
        }
    }
}
