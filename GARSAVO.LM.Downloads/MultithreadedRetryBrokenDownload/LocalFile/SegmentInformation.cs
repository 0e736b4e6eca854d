/*
 * Holds one segment's byte range and progress and mirrors them to a 32-byte record in the download
 * info file. Each record sits at a fixed address after the file header and the download
 * information block, indexed by segment number, so it can be read back with Read or updated field
 * by field with Write. Write opens the info file on each call under a lock on the FileInfo passed
 * in, which serializes writers that share that instance.
 */
namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.LocalFile
{
    using System.IO;
    using System.Text;

    
    public class SegmentInformation
    {
        private FileInfo downloadInfoFileInfo;
        private static byte[] structID = FileHeader.StringToBytes(new byte[4], "segm", FileHeader.Codepage);
        private static int structSize = 0x20;
        private int number;
        private int address;
        private long startPosition;
        private long currentPosition;
        private long endPosition;

        public SegmentInformation(FileInfo downloadInfoFileInfo, int number)
        {
            this.downloadInfoFileInfo = downloadInfoFileInfo;
            this.number = number;
            // Records follow the header and the download information block at 32 bytes each;
            // segment 2 starts at 128, plus the download information size, plus 64.
            this.address = ((FileHeader.StructSize + DownloadInformation.StructSize) + (this.number * structSize));
        }

        /// <summary>
        /// True once CurrentPosition is past the inclusive EndPosition: with EndPosition 199, a
        /// CurrentPosition of 200 counts as done and 199 does not.
        /// </summary>
        public bool Downloaded()
        {
            return ((this.currentPosition - this.endPosition) - 1L) >= 0L;
        }

        /// <summary>
        /// Reads the record in the order Write lays it out, storing the ID and size read back into
        /// the static fields shared by all segments. Returns false on any read failure; fields read
        /// before the failure keep their new values.
        /// </summary>
        public bool Read(BinaryReader binaryReader)
        {
            try
            {
                binaryReader.BaseStream.Seek(this.address, SeekOrigin.Begin);
                structID = binaryReader.ReadBytes(4);
                structSize = binaryReader.ReadInt32();
                this.startPosition = binaryReader.ReadInt64();
                this.currentPosition = binaryReader.ReadInt64();
                this.endPosition = binaryReader.ReadInt64();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Index 0, 1 or 2 rewrites only StartPosition, CurrentPosition or EndPosition at address +
        /// 8 + index * 8, past the 4-byte ID and 4-byte size, so index 1 lands at address + 16. Any
        /// other index, such as the -1 that ResourceSegment passes, rewrites the whole record from
        /// its address. Any I/O failure returns false.
        /// </summary>
        public bool Write(int index)
        {
            try
            {
                lock (this.downloadInfoFileInfo)
                {
                    // FileMode.Open requires the info file to exist already, and writing at an
                    // offset leaves the header and other records untouched.
                    using (FileStream stream = new FileStream(this.downloadInfoFileInfo.FullName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                    {
                        using (BinaryWriter writer = new BinaryWriter(stream, Encoding.GetEncoding(FileHeader.Codepage)))
                        {
                            writer.BaseStream.Seek((this.address + (index * 8)) + 8, SeekOrigin.Begin);
                            switch (index)
                            {
                                case 0:
                                    writer.Write(this.StartPosition);
                                    break;

                                case 1:
                                    writer.Write(this.CurrentPosition);
                                    break;

                                case 2:
                                    writer.Write(this.EndPosition);
                                    break;

                                default:
                                    writer.BaseStream.Seek(this.address, SeekOrigin.Begin);
                                    writer.Write(StructID.ToCharArray());
                                    writer.Write(StructSize);
                                    writer.Write(this.StartPosition);
                                    writer.Write(this.CurrentPosition);
                                    writer.Write(this.EndPosition);
                                    break;
                            }
                            writer.Close();
                        }
                        stream.Close();
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public int Number
        {
            get
            {
                return this.number;
            }
            set
            {
                this.number = value;
            }
        }

        public static string StructID
        {
            get
            {
                return Encoding.GetEncoding(FileHeader.Codepage).GetString(structID);
            }
        }

        public static int StructSize
        {
            get
            {
                return structSize;
            }
        }

        public long StartPosition
        {
            get
            {
                return this.startPosition;
            }
            set
            {
                this.startPosition = value;
            }
        }

        public long CurrentPosition
        {
            get
            {
                return this.currentPosition;
            }
            set
            {
                this.currentPosition = value;
            }
        }

        public long EndPosition
        {
            get
            {
                return this.endPosition;
            }
            set
            {
                this.endPosition = value;
            }
        }

    }
}
