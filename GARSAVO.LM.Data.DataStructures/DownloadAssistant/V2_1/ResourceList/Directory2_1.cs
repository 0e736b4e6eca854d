/*
 * Builds a 64-byte directory record for a version 2.1 resource list and writes it, with its name,
 * into a binary stream. The constructor fills every field and tags the record with "dire";
 * WriteFile writes the record at one absolute position and the name text at another, both chosen
 * by the caller. After the tag and the size come eleven 4-byte fields and 12 reserved bytes. The
 * name length is not stored but recomputed from Name as a GB2312 byte count whenever it is read,
 * and NameRAddress is written as given, not derived from the position the name is written to.
 */
using System.Text;
using System.Data;
using System.IO;

using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;
namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList
{
    public class Directory2_1
    {
        public string StructID
        {
            get
            {
                // Decodes all four bytes of the tag buffer on every read; WriteFile writes
                // whatever text it yields.
                return Encoding.GetEncoding("GB2312").GetString(this.structID);
            }
            set
            {
                CustomConvert.StringToBytes(this.structID, value, "GB2312");
            }
        }

        private byte[] structID = new byte[4];

        /// <summary>
        /// 4-byte tag + 4-byte size + eleven 4-byte fields (44) + 12 reserved bytes = 64.
        /// </summary>
        private static uint structSize = 64;
        public static uint StructSize
        {
            get
            {
                return Directory2_1.structSize;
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

        private uint nameRAddress;
        public uint NameRAddress
        {
            get
            {
                return this.nameRAddress;
            }
            set
            {
                this.nameRAddress = value;
            }
        }

        private uint nameLength;
        public uint NameLength
        {
            get
            {
                // Recomputed on every read so it always follows Name; an empty name gives 0.
                return this.nameLength = (uint)Encoding.GetEncoding("GB2312").GetByteCount(this.name);
            }
        }

        private uint parentIndex;
        public uint ParentIndex
        {
            get
            {
                return this.parentIndex;
            }
            set
            {
                this.parentIndex = value;
            }
        }

        private uint subDirectoryType;
        public uint SubDirectoryType
        {
            get
            {
                return subDirectoryType;
            }
            set
            {
                subDirectoryType = value;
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

        private uint subDirectoryNumber;
        public uint SubDirectoryNumber
        {
            get
            {
                return subDirectoryNumber;
            }
            set
            {
                subDirectoryNumber = value;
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

        private uint resourceNumber;
        public uint ResourceNumber
        {
            get
            {
                return resourceNumber;
            }
            set
            {
                resourceNumber = value;
            }
        }

        private uint directoryNameId;
        public uint DirectoryNameId
        {
            get
            {
                return directoryNameId;
            }
            set
            {
                directoryNameId = value;
            }
        }

        /// <summary>
        /// The only signed field; it is written as four two's-complement bytes, so −1 becomes FF FF
        /// FF FF in the record.
        /// </summary>
        private int moduleGrade;
        public int ModuleGrade
        {
            get
            {
                return moduleGrade;
            }
            set
            {
                moduleGrade = value;
            }
        }

        private uint directoryLevel;
        public uint DirectoryLevel
        {
            get
            {
                return directoryLevel;
            }
            set
            {
                directoryLevel = value;
            }
        }

        /// <summary>
        /// Fills the record from byte 52 to the end at 63 with zeros.
        /// </summary>
        private byte[] reserved = new byte[12];

        public Directory2_1(string name,
            uint nameRAddress,
            uint parentIndex,
            uint subDirectoryType,
            uint subDirectoryRAddress,
            uint subDirectoryNumber,
            uint resourceRAddress,
            uint resourceNumber,
            uint directoryNameId,
            int moduleGrade, uint directoryLevel)
        {
            this.StructID = "dire";
            this.Name = name;
            this.NameRAddress = nameRAddress;
            this.ParentIndex = parentIndex;
            this.SubDirectoryType = subDirectoryType;
            this.SubDirectoryRAddress = subDirectoryRAddress;
            this.SubDirectoryNumber = subDirectoryNumber;
            this.ResourceRAddress = resourceRAddress;
            this.ResourceNumber = resourceNumber;
            // Sets the fields directly instead of through the setters, with the same result, since
            // those setters only store the value.
            this.directoryNameId = directoryNameId;
            this.moduleGrade = moduleGrade;
            this.directoryLevel=directoryLevel;
        }

        /// <summary>
        /// Field offsets within the record: tag 0, size 4, name address 8, name length 12, parent
        /// 16, subdirectory type 20, subdirectory address 24, subdirectory number 28, resource
        /// address 32, resource number 36, name id 40, module grade 44, level 48, reserved 52.
        /// </summary>
        public void WriteFile(BinaryWriter binaryWriter, uint directoryAddress, uint directoryNameAddress)
        {
            binaryWriter.BaseStream.Position = directoryAddress;
            binaryWriter.Write(this.StructID.ToCharArray());
            binaryWriter.Write(Directory2_1.StructSize);
            binaryWriter.Write(this.NameRAddress);
            // A GB2312 byte count, while the name below is encoded by the writer, so the two match
            // only when the writer uses GB2312.
            binaryWriter.Write(this.NameLength);
            binaryWriter.Write(this.ParentIndex);
            binaryWriter.Write(this.SubDirectoryType);
            binaryWriter.Write(this.SubDirectoryRAddress);
            binaryWriter.Write(this.SubDirectoryNumber);
            binaryWriter.Write(this.ResourceRAddress);
            binaryWriter.Write(this.ResourceNumber);
            binaryWriter.Write(this.DirectoryNameId);
            binaryWriter.Write(this.ModuleGrade);
            binaryWriter.Write(this.DirectoryLevel);
            binaryWriter.Write(this.reserved);

            // The name has no terminator; a reader depends on the NameLength field to know where
            // it ends.
            binaryWriter.BaseStream.Position = directoryNameAddress;
            binaryWriter.Write(this.Name.ToCharArray());
        }
    }
}
