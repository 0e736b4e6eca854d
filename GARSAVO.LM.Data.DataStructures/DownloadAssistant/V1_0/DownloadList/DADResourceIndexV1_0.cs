/*
 * Models one 60-byte record of a download list and reads or patches it in place in a binary
 * stream. Read seeks to a caller-given position and loads only the first 16 bytes, four uint
 * fields in file order. The two write methods patch a single field of a record already in the
 * file, at offset 0 or offset 12, and leave the rest of the record untouched. Index is never read
 * from the stream; it comes only from the constructor.
 */
using System;
using System.IO;

using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.DownloadList
{
    public class DADResourceIndexV1_0
    {
        private uint index;
        public uint Index
        {
            get
            {
                return index;
            }
        }

        private static uint structSize = (uint)60;
        public static uint StructSize
        {
            get
            {
                return structSize;
            }
        }

        private uint downloadedFlag;
        public uint DownloadedFlag
        {
            get
            {
                return downloadedFlag;
            }
        }

        private uint resourceAddress;
        public uint ResourceAddress
        {
            get
            {
                return resourceAddress;
            }
        }

        private uint resourceLength;
        public uint ResourceLength
        {
            get
            {
                return resourceLength;
            }
        }

        private uint resourceListIndex;
        public uint ResourceListIndex
        {
            get
            {
                return resourceListIndex;
            }
        }

        /// <summary>
        /// Pads the record to StructSize: four 4-byte fields (16 bytes) plus these 44 bytes give
        /// 60.
        /// </summary>
        private byte[] reserved = new byte[44];

        public DADResourceIndexV1_0(uint index)
        {
            this.index = index;
        }

        /// <summary>
        /// Fields are read in file order: flag at offset 0, address at 4, length at 8, list index
        /// at 12; the 44 reserved bytes are not read, so the stream is left 16 bytes past the
        /// record start.
        /// </summary>
        public void Read(BinaryReader binaryReader, uint fileHeaderAddress)
        {
            binaryReader.BaseStream.Position = fileHeaderAddress;
            this.downloadedFlag = binaryReader.ReadUInt32();
            this.resourceAddress = binaryReader.ReadUInt32();
            this.resourceLength = binaryReader.ReadUInt32();
            this.resourceListIndex = binaryReader.ReadUInt32();
        }

        /// <summary>
        /// Overwrites the flag at offset 0 of the record with 1; the in-memory downloadedFlag keeps
        /// whatever Read loaded.
        /// </summary>
        public void WrideDownloadedFlag(System.IO.BinaryWriter binaryWriter, uint resourceIndexAddress)
        {
            binaryWriter.BaseStream.Position = resourceIndexAddress;
            binaryWriter.Write((uint)1);
        }

        public void WrideResourceListIndex(System.IO.BinaryWriter binaryWriter, uint resourceIndexAddress, uint resourceListIndex)
        {
            binaryWriter.BaseStream.Position = resourceIndexAddress;
            // Skips the flag, address and length (3 × 4 bytes) to reach the list-index field; for
            // a record at 120 the value lands at 132.
            binaryWriter.Seek(12, SeekOrigin.Current);
            binaryWriter.Write(resourceListIndex);
        }
    }
}
