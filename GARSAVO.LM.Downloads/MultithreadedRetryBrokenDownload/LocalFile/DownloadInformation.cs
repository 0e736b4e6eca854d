/*
 * Saves the overall download progress as a fixed 128-byte record in the information file, placed
 * right after the file header. A record is built around the information file's FileInfo and filled
 * through its properties. It is then stored whole by calling Write with an index outside 0 to 6.
 * Later progress is saved by Write with a field index, so only that field's bytes change. Read
 * loads the fields back from the same offset, and Downloaded compares the current position with
 * the size. Read and Write return false on failure instead of throwing.
 */
namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.LocalFile
{
    using System;
    using System.IO;
    using System.Text;


    /// <summary>
    /// Whole-download record stored at offset FileHeader.StructSize (128) in the information file,
    /// followed by the per-segment records.
    /// </summary>
    public class DownloadInformation
    {
        /// <summary>
        /// Also serves as the lock object in Write. The parameterless constructor leaves it null,
        /// so lock throws, the outer catch runs and Write returns false.
        /// </summary>
        private FileInfo downloadInfoFileInfo;
        /// <summary>
        /// Written first in the full record; Read replaces it with the stored value.
        /// </summary>
        private uint checkSum = 0x7cU;
        private long resourceID;
        private long resourceSize;
        private long downloadedSize;
        private long startPosition;
        private long currentPosition;
        private long endPosition;
        private int maxDownloadThreadNumber;
        /// <summary>
        /// Neither Read nor Write touches this field, so its value lives only in memory.
        /// </summary>
        private int downloadTimeCount;
        /// <summary>
        /// Written at the end of the full record to fill it out to 128 bytes; Read leaves these
        /// bytes unread.
        /// </summary>
        private byte[] reserved = new byte[0x40];
        /// <summary>
        /// Static, so every instance shares the same id bytes; the full record writes them through
        /// StructID.
        /// </summary>
        private static byte[] structID = FileHeader.StringToBytes(new byte[4], "down", FileHeader.Codepage);
        /// <summary>
        /// The 128 bytes are 4 checksum, 4 id, 4 size, six 8-byte longs, 4 thread count and 64
        /// reserved.
        /// </summary>
        private static int structSize = 0x80;

        /// <summary>
        /// No file is attached, so Write always fails, while Read still works because the caller
        /// supplies the reader.
        /// </summary>
        public DownloadInformation()
        {
        }

        public DownloadInformation(FileInfo downloadInfoFileInfo)
        {
            this.downloadInfoFileInfo = downloadInfoFileInfo;
        }

        /// <summary>
        /// True once CurrentPosition has passed the last byte, e.g. size 1000 is done at position
        /// 1000 or more.
        /// </summary>
        public bool Downloaded()
        {
            return (this.currentPosition - this.resourceSize) >= 0L;
        }

        /// <summary>
        /// Reads fields in the same order that Write(-1) stores them; the reserved bytes are not
        /// read.
        /// </summary>
        public bool Read(BinaryReader binaryReader)
        {
            // An exception, such as a file shorter than the record, returns false, but any fields
            // read before the failure keep their new values.
            try
            {
                // Seeks to 128 so the record is read from its fixed place, whatever the reader's
                // current position.
                binaryReader.BaseStream.Seek(FileHeader.StructSize, SeekOrigin.Begin);
                this.checkSum = binaryReader.ReadUInt32();
                // These overwrite static fields, so reading one file changes the id and size seen
                // by every instance.
                structID = binaryReader.ReadBytes(4);
                structSize = binaryReader.ReadInt32();
                this.resourceID = binaryReader.ReadInt64();
                this.resourceSize = binaryReader.ReadInt64();
                this.downloadedSize = binaryReader.ReadInt64();
                this.startPosition = binaryReader.ReadInt64();
                this.currentPosition = binaryReader.ReadInt64();
                this.endPosition = binaryReader.ReadInt64();
                this.maxDownloadThreadNumber = binaryReader.ReadInt32();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Index 0 to 6 rewrites only that field in place; any other index rewrites the whole
        /// record.
        /// </summary>
        public bool Write(int index)
        {
            try
            {
                // Locks on the shared FileInfo so segment and download records in the same file
                // are not written at once by several threads.
                lock (this.downloadInfoFileInfo)
                {
                    // FileMode.Open needs the file to exist already; a missing file throws and
                    // becomes false. FileShare.ReadWrite lets other open streams on the same file
                    // stay valid.
                    using (FileStream stream = new FileStream(this.downloadInfoFileInfo.FullName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                    {
                        // The codepage affects only the id characters; BinaryWriter writes the
                        // numeric fields as raw little-endian bytes.
                        using (BinaryWriter writer = new BinaryWriter(stream, Encoding.GetEncoding(FileHeader.Codepage)))
                        {
                            // The seek is inside this try. Index -18 or lower gives a negative
                            // offset, so the seek throws and false is returned. Index -1 lands at
                            // 132 and is then re-sought by the default branch.
                            try
                            {
                                // Skips the 12 bytes of checksum, id and size, then eight bytes
                                // per long field, e.g. index 2 (DownloadedSize) lands at
                                // 128+16+12=156.
                                writer.BaseStream.Seek((FileHeader.StructSize + (index * 8)) + 12, SeekOrigin.Begin);
                                switch (index)
                                {
                                    case 0:
                                        writer.Write(this.ResourceID);
                                        break;

                                    case 1:
                                        writer.Write(this.ResourceSize);
                                        break;

                                    case 2:
                                        writer.Write(this.DownloadedSize);
                                        break;

                                    case 3:
                                        writer.Write(this.StartPosition);
                                        break;

                                    case 4:
                                        writer.Write(this.CurrentPosition);
                                        break;

                                    case 5:
                                        writer.Write(this.EndPosition);
                                        break;

                                    // Thread count is an int but its offset follows the six longs,
                                    // so index 6 lands right after EndPosition.
                                    case 6:
                                        writer.Write(this.MaxDownloadThreadNumber);
                                        break;

                                    // Rewinds to 128 and writes every field in the order Read
                                    // expects, then the 64 reserved bytes.
                                    default:
                                        writer.BaseStream.Seek(FileHeader.StructSize, SeekOrigin.Begin);
                                        writer.Write(this.CheckSum);
                                        writer.Write(StructID.ToCharArray());
                                        writer.Write(StructSize);
                                        writer.Write(this.ResourceID);
                                        writer.Write(this.ResourceSize);
                                        writer.Write(this.DownloadedSize);
                                        writer.Write(this.StartPosition);
                                        writer.Write(this.CurrentPosition);
                                        writer.Write(this.EndPosition);
                                        writer.Write(this.MaxDownloadThreadNumber);
                                        writer.Write(this.reserved);
                                        break;
                                }
                            }
                            catch (Exception)
                            {
                                // Closes both streams early and reports failure; the lock is
                                // released when the block exits.
                                writer.Close();
                                stream.Close();
                                return false;
                            }
                            writer.Close();
                        }
                        stream.Close();
                    }
                }
                // Reached only when the locked block finished without an exception.
                return true;
            }
            catch
            {
                return false;
            }
        }

        public uint CheckSum
        {
            get
            {
                return this.checkSum;
            }
            set
            {
                this.checkSum = value;
            }
        }

        public int DownloadTimeCount
        {
            get
            {
                return this.downloadTimeCount;
            }
            set
            {
                this.downloadTimeCount = value;
            }
        }

        /// <summary>
        /// Segments add to this total while holding a lock on their resource, then save it with
        /// Write(2).
        /// </summary>
        public long DownloadedSize
        {
            get
            {
                return this.downloadedSize;
            }
            set
            {
                this.downloadedSize = value;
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

        public long ResourceID
        {
            get
            {
                return this.resourceID;
            }
            set
            {
                this.resourceID = value;
            }
        }

        public long ResourceSize
        {
            get
            {
                return this.resourceSize;
            }
            set
            {
                this.resourceSize = value;
            }
        }

        /// <summary>
        /// This is the value Downloaded compares against ResourceSize, not EndPosition.
        /// </summary>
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

        /// <summary>
        /// Decodes the static bytes with the codepage, so after a Read it shows the id stored in
        /// the file.
        /// </summary>
        public static string StructID
        {
            get
            {
                return Encoding.GetEncoding(FileHeader.Codepage).GetString(structID);
            }
        }

        /// <summary>
        /// Stays 128 unless a Read has replaced it with the value stored in the file.
        /// </summary>
        public static int StructSize
        {
            get
            {
                return structSize;
            }
        }

        public int MaxDownloadThreadNumber
        {
            get
            {
                return this.maxDownloadThreadNumber;
            }
            set
            {
                this.maxDownloadThreadNumber = value;
            }
        }
    }
}
