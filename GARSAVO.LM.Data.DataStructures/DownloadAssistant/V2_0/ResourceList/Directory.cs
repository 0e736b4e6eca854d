/*
 * Holds one V2.0 directory entry built from constructor arguments, and WriteFile writes it to two
 * places: a 64-byte fixed record, and the name text on its own. The record carries the tag, the
 * size, the name address and length, the parent index, the sub-directory type, address and count,
 * the resource address and count, a name id and a signed grade, then padding. Relative addresses
 * are stored exactly as given. WriteFile positions itself only by the two absolute addresses
 * passed to it, so callers must compute both sets of addresses consistently.
 */
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;

using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;
namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList
{
    /// <summary>
    /// V2.0 directory record tagged "dire". Child directories and resources are reached through
    /// relative addresses together with counts.
    /// </summary>
    public class Directory
    {
        /// <summary>
        /// Decodes the whole 4-byte buffer; the constructor always sets "dire", which fills it with
        /// exactly 4 GB2312 bytes.
        /// </summary>
        public string StructID
        {
            get
            {
                return Encoding.GetEncoding("GB2312").GetString(this.structID);
            }
            set
            {
                CustomConvert.StringToBytes(this.structID, value, "GB2312");
            }
        }

        /// <summary>
        /// Backing buffer for StructID, declared after the property. Its fixed length of 4 gives
        /// the tag offsets 0 to 3.
        /// </summary>
        private byte[] structID = new byte[4];

        /// <summary>
        /// This value is written into every record, so readers use it as the record stride.
        /// </summary>
        private static uint structSize = 64;
        /// <summary>
        /// Written at offset 4 of each record; because it is static, every instance writes the same
        /// 64.
        /// </summary>
        public static uint StructSize
        {
            get
            {
                return Directory.structSize;
            }
        }

        /// <summary>
        /// Not part of the 64-byte record. WriteFile writes it at directoryNameAddress, and its
        /// GB2312 byte count becomes NameLength at offset 12.
        /// </summary>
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
        /// Written at offset 8. WriteFile does not derive it from directoryNameAddress, so the
        /// caller must set both to point at the same name.
        /// </summary>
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
                // Recomputed from Name on each read, so the stored length always follows the
                // current name.
                return this.nameLength = (uint)Encoding.GetEncoding("GB2312").GetByteCount(this.name);
            }
        }

        /// <summary>
        /// ParentIndex is at offset 16, and SubDirectoryType follows at 20.
        /// </summary>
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

        /// <summary>
        /// SubDirectoryRAddress at offset 24 and SubDirectoryNumber at 28 give the start and the
        /// count of this directory's children.
        /// </summary>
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

        /// <summary>
        /// ResourceRAddress at offset 32 and ResourceNumber at 36 do the same for this directory's
        /// resources.
        /// </summary>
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

        /// <summary>
        /// DirectoryNameId is at offset 40, and ModuleGrade follows at 44.
        /// </summary>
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
        /// Signed, unlike the other numeric fields; it is written as a 4-byte int.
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

        /// <summary>
        /// 16 bytes of zero padding after ModuleGrade.
        /// </summary>
        private byte[] reserved = new byte[16];

        /// <summary>
        /// Every stored value comes from an argument, except the tag, which is fixed to "dire", and
        /// NameLength, which is derived. directoryNameId and moduleGrade are assigned to the fields
        /// directly, which here has the same effect as their setters.
        /// </summary>
        public Directory(string name,
            uint nameRAddress,
            uint parentIndex,
            uint subDirectoryType,
            uint subDirectoryRAddress,
            uint subDirectoryNumber,
            uint resourceRAddress,
            uint resourceNumber,
            uint directoryNameId,
            int moduleGrade)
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
            this.directoryNameId = directoryNameId;
            this.moduleGrade = moduleGrade;
        }

        /// <summary>
        /// Writes the fixed record at directoryAddress, then the name separately at
        /// directoryNameAddress.
        /// </summary>
        public void WriteFile(BinaryWriter binaryWriter, uint directoryAddress, uint directoryNameAddress)
        {
            // Seeking first means records can be written in any order.
            binaryWriter.BaseStream.Position = directoryAddress;
            // Field order below is the V2.0 on-disk layout. V2.1 appends DirectoryLevel after
            // ModuleGrade, so the two must not be mixed.
            binaryWriter.Write(this.StructID.ToCharArray());
            binaryWriter.Write(Directory.StructSize);
            binaryWriter.Write(this.NameRAddress);
            binaryWriter.Write(this.NameLength);
            binaryWriter.Write(this.ParentIndex);
            binaryWriter.Write(this.SubDirectoryType);
            binaryWriter.Write(this.SubDirectoryRAddress);
            binaryWriter.Write(this.SubDirectoryNumber);
            binaryWriter.Write(this.ResourceRAddress);
            binaryWriter.Write(this.ResourceNumber);
            binaryWriter.Write(this.DirectoryNameId);
            // Uses the int overload of Write, still 4 bytes, so a negative grade keeps its
            // two's-complement bits.
            binaryWriter.Write(this.ModuleGrade);
            // These 16 bytes fill offsets 48 to 63, ending the fixed part at directoryAddress +
            // 64.
            binaryWriter.Write(this.reserved);

            // After this, the stream sits at the end of the name rather than the end of the
            // record.
            binaryWriter.BaseStream.Position = directoryNameAddress;
            // The characters are encoded with binaryWriter's encoding while NameLength counts
            // GB2312 bytes, so the two agree only if the writer encodes as GB2312.
            binaryWriter.Write(this.Name.ToCharArray());
        }
    }



}
