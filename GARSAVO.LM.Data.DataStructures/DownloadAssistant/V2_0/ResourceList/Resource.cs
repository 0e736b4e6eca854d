/*
 * Builds a 128-byte resource record for a resource list and writes it, with its name and content
 * summary text, into a binary stream. The constructor sets every field and tags the record with
 * "reso"; WriteFile then writes the fixed record at one absolute position and the two texts at two
 * other positions, all chosen by the caller. The record is a 4-byte tag, fifteen uint fields, the
 * 4-byte ResType and 60 reserved bytes, in that order. Both text lengths are recomputed as GB2312
 * byte counts whenever they are read, so they always follow the current strings, and the stored
 * relative addresses are taken as given rather than derived from the write positions.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;

using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Models;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList
{
    internal class Resource
    {
        public string StructID
        {
            get
            {
                // Decodes all four bytes of the tag buffer on every read, so WriteFile writes
                // whatever text the buffer holds at that moment.
                return Encoding.GetEncoding("GB2312").GetString(this.structID);
            }
            set
            {
                CustomConvert.StringToBytes(this.structID, value, "GB2312");
            }
        }

        private byte[] structID = new byte[4];

        /// <summary>
        /// 4-byte tag + 15 uint fields (60) + 4-byte ResType + 60 reserved bytes = 128.
        /// </summary>
        private static uint structSize = 128;
        public static uint StructSize
        {
            get
            {
                return Resource.structSize;
            }
        }

        private uint id;
        public uint ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        private string name = string.Empty;
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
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
                // Recomputed from Name on every read; an empty name gives 0.
                return this.nameLength = (uint)Encoding.GetEncoding("GB2312").GetByteCount(this.name);
            }
        }

        private uint size;
        public uint Size
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            }
        }

        private uint schoolID;
        public uint SchoolID
        {
            get
            {
                return this.schoolID;
            }
            set
            {
                this.schoolID = value;
            }
        }

        private uint gradeID;
        public uint GradeID
        {
            get
            {
                return this.gradeID;
            }
            set
            {
                this.gradeID = value;
            }
        }

        private uint subjectID;
        public uint SubjectID
        {
            get
            {
                return this.subjectID;
            }
            set
            {
                this.subjectID = value;
            }
        }

        private uint publisherID;
        public uint PublisherID
        {
            get
            {
                return this.publisherID;
            }
            set
            {
                this.publisherID = value;
            }
        }

        private uint contentSummaryRAddress;
        public uint ContentSummaryRAddress
        {
            get
            {
                return contentSummaryRAddress;
            }
            set
            {
                contentSummaryRAddress = value;
            }
        }

        private uint contentSummaryLength;
        public uint ContentSummaryLength
        {
            get
            {
                // Recomputed from ContentSummary on every read, like NameLength; the field is only
                // a cache.
                return this.contentSummaryLength = (uint)Encoding.GetEncoding("GB2312").GetByteCount(this.contentSummary);
            }
        }

        private string contentSummary = string.Empty;
        public string ContentSummary
        {
            get
            {
                return this.contentSummary;
            }
            set
            {
                this.contentSummary = value;
            }
        }

        private uint teacherId;
        public uint TeacherId
        {
            get
            {
                return this.teacherId;
            }
            set
            {
                this.teacherId = value;
            }
        }

        private uint resModule;
        public uint ResModule
        {
            get
            {
                return this.resModule;
            }
            set
            {
                this.resModule = value;
            }
        }

        private uint resCategory;
        public uint ResCategory
        {
            get
            {
                return this.resCategory;
            }
            set
            {
                this.resCategory = value;
            }
        }

        private uint isRecentlyUpdate;
        public uint IsRecentlyUpdate
        {
            get
            {
                return this.isRecentlyUpdate;
            }
            set
            {
                this.isRecentlyUpdate = value;
            }
        }

        /// <summary>
        /// Written to the record as is, so anything other than a 4-byte array shifts the reserved
        /// bytes and changes the record length.
        /// </summary>
        public byte[] ResType
        {
            get
            {
                return this.resType;
            }
            set
            {
                this.resType = value;
            }
        }
        private byte[] resType = new byte[4];

        /// <summary>
        /// Written as zeros to fill the record from 68 bytes out to 128.
        /// </summary>
        private byte[] reserved = new byte[60];

        /// <summary>
        /// Note the order of the parameters: contentSummary comes before its relative address, the
        /// reverse of name and nameRAddress.
        /// </summary>
        public Resource(uint id,
            string name,
            uint nameRAddress,
            uint size,
            uint schoolID,
            uint gradeID,
            uint subjectID,
            uint publisherID,
            string contentSummary,
            uint contentSummaryRAddress,
            uint teacherId,
            uint resModule,
            uint resCategory,
            uint isRecentlyUpdate,int resType)
        {
            this.StructID = "reso";

            this.ID = id;

            this.Name = name;
            this.NameRAddress = nameRAddress;

            this.Size = size;

            this.SchoolID = schoolID;
            this.GradeID = gradeID;
            this.SubjectID = subjectID;
            this.PublisherID = publisherID;

            this.ContentSummary = contentSummary;
            this.ContentSummaryRAddress = contentSummaryRAddress;

            this.TeacherId = teacherId;

            this.ResModule = resModule;
            this.ResCategory = resCategory;

            this.isRecentlyUpdate = isRecentlyUpdate;
            // BitConverter gives the int's four bytes in the machine's byte order, which is
            // little-endian on common platforms; for 3 that is 03 00 00 00.
            this.ResType = BitConverter.GetBytes(resType);
        }

        public void WriteFile(BinaryWriter binaryWriter, uint resourceAddress, uint nameAddress, uint contentSummaryAddress)
        {
            binaryWriter.BaseStream.Position = resourceAddress;
            // The four tag characters are encoded by the writer, so they fill 4 bytes only when
            // the writer's encoding maps each one to a single byte, as it does for "reso" in
            // GB2312 or UTF-8.
            binaryWriter.Write(this.StructID.ToCharArray());
            binaryWriter.Write(Resource.StructSize);
            binaryWriter.Write(this.ID);
            binaryWriter.Write(this.NameRAddress);
            // Both length fields hold GB2312 byte counts, while the texts below are encoded by the
            // writer, so they match only when the writer uses GB2312.
            binaryWriter.Write(this.NameLength);
            binaryWriter.Write(this.Size);
            binaryWriter.Write(this.SchoolID);
            binaryWriter.Write(this.GradeID);
            binaryWriter.Write(this.SubjectID);
            binaryWriter.Write(this.PublisherID);
            binaryWriter.Write(this.ContentSummaryRAddress);
            binaryWriter.Write(this.ContentSummaryLength);
            binaryWriter.Write(this.TeacherId);
            binaryWriter.Write(this.ResModule);
            binaryWriter.Write(this.ResCategory);
            binaryWriter.Write(this.IsRecentlyUpdate);
            binaryWriter.Write(this.ResType);
            binaryWriter.Write(this.reserved);

            // The name and summary are written with no terminator; a reader depends on the two
            // length fields in the record to know where each ends.
            binaryWriter.BaseStream.Position = nameAddress;
            binaryWriter.Write(this.Name.ToCharArray());

            binaryWriter.BaseStream.Position = contentSummaryAddress;
            binaryWriter.Write(this.ContentSummary.ToCharArray());
        }
    }
}
