/*
 * Downloads one byte range of a remote resource into the shared local file and keeps that range's
 * progress in a segment record of the download info file. The position-based constructor either
 * reuses the record at the segment's index or appends a new one, then writes the record out whole.
 * Download() requests the range from CurrentPosition to EndPosition over HTTP, reads it in chunks
 * and passes each chunk to SaveDownloadData. SaveDownloadData holds a lock on the DownloadResource
 * while it writes the bytes, advances the position, adds to the running total and persists both.
 * When the range is complete, the ResourceSegmentDownloaded event fires with the segment number; a
 * pause ends the loop without raising it.
 */
namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.DownloadResourceManager
{
    using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.EventArguments;
    using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.LocalFile;
    using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.Protocols;
    using System;
    using System.IO;
    using System.Security.Cryptography;
using System.Runtime.CompilerServices;
    using System.Text;
using System.Threading;



    public class ResourceSegment
    {
        /// <summary>
        /// Chunk buffer, starting at 32768 bytes; Download replaces it with each ReadBytes result,
        /// so after a read its length equals the bytes just read.
        /// </summary>
        private byte[] downloadedBuffer = new byte[0x8000];
        private DownloadResource downloadResource;
        private SegmentInformation segmentInformation;

        public event EventHandler<ResourceSegmentDownloadedArgs> ResourceSegmentDownloaded;

        public ResourceSegment()
        {
        }

        /// <summary>
        /// Wraps an existing record as it is; unlike the position-based constructor, it writes
        /// nothing to the info file.
        /// </summary>
        public ResourceSegment(DownloadResource downloadResource, SegmentInformation segmentInformation)
        {
            this.downloadResource = downloadResource;
            this.segmentInformation = segmentInformation;
        }

        public ResourceSegment(DownloadResource downloadResource, long startPosition, long endPosition, int segmentNumber)
        {
            this.downloadResource = downloadResource;
            // Reuses an existing record when the list already has an entry at segmentNumber;
            // otherwise a new record is made and appended.
            if (this.downloadResource.ResourceFile.DownloadInfoFile.SegmentInformations.Count > segmentNumber)
            {
                this.segmentInformation = this.downloadResource.ResourceFile.DownloadInfoFile.SegmentInformations[segmentNumber];
                this.segmentInformation.StartPosition = startPosition;
                this.segmentInformation.CurrentPosition = startPosition;
                this.segmentInformation.EndPosition = endPosition;
            }
            else
            {
                this.segmentInformation = new SegmentInformation(this.downloadResource.ResourceFile.DownloadInfoFile.DownloadInfoFileInfo, segmentNumber) { StartPosition = startPosition, CurrentPosition = startPosition, EndPosition = endPosition, Number = segmentNumber };
                this.downloadResource.ResourceFile.DownloadInfoFile.SegmentInformations.Add(this.segmentInformation);
            }
            // Index -1 falls to the default case of SegmentInformation.Write, which rewrites the
            // whole record, including its ID and size.
            this.segmentInformation.Write(-1);
        }

        public void Download()
        {
            bool streamIntact = true;
            IDownloadProtocol down = new HttpDownloadProtocol();
            // A segment that is already complete is reported after a 100 ms wait, without opening
            // any request.
            if (this.segmentInformation.Downloaded())
            {
                Thread.Sleep(100);
                this.OnResourceSegmentDownloaded(new ResourceSegmentDownloadedArgs(this.segmentInformation.Number));
                return;
            }
            while (true)
            {
                // The pause flag is checked before each request; returning here does not raise the
                // segment event.
                if (this.downloadResource.PauseDownload)
                {
                    down.CloseResponse();
                    return;
                }
                // After a stream ended short, the whole range is requested again from
                // StartPosition, not from CurrentPosition.
                if (!streamIntact)
                {
                    streamIntact = true;
                    this.segmentInformation.CurrentPosition = this.segmentInformation.StartPosition;
                }
                long from = this.segmentInformation.CurrentPosition;
                long to = this.segmentInformation.EndPosition;
                try
                {
                    using (Stream stream = down.GetResponseStream(this.downloadResource.URI, from, to, this.downloadResource.WebProxy))
                    {
                        // A null stream counts as a failed attempt: the response is closed and the
                        // same range is tried again after 100 ms, with no limit on attempts.
                        if (stream == null)
                        {
                            down.CloseResponse();
                            Thread.Sleep(100);
                            continue;
                        }
                        // A read that stalls for more than 3000 ms throws; the catch below closes
                        // the response, and the loop tries again from the saved CurrentPosition.
                        stream.ReadTimeout = 0xbb8;
                        using (BinaryReader binaryReader = new BinaryReader(stream))
                        {
                            do
                            {
                                // EndPosition is inclusive, so CurrentPosition 1000 and
                                // EndPosition 1999 give 1000 bytes left.
                                long leftLength = (this.segmentInformation.EndPosition - this.segmentInformation.CurrentPosition) + 1L;
                                // Only an empty array from the last read is replaced by a new
                                // 32768-byte buffer; otherwise a short read shrinks the next
                                // full-chunk size to its own length.
                                if (this.downloadedBuffer.Length == 0)
                                {
                                    this.downloadedBuffer = new byte[0x8000];
                                }
                                // Full chunks are read while at least a buffer's length remains:
                                // with 40000 bytes left and a 32768-byte buffer, one full chunk is
                                // read and then the last 7232 bytes.
                                if (leftLength >= this.downloadedBuffer.Length)
                                {
                                    this.downloadedBuffer = binaryReader.ReadBytes(this.downloadedBuffer.Length);
                                    // An empty read means the stream ended early; the range is
                                    // restarted through streamIntact rather than treated as an
                                    // error.
                                    if (this.downloadedBuffer.Length == 0)
                                    {
                                        down.CloseResponse();
                                        streamIntact = false;
                                        break;
                                    }
                                    // A failed local write is final: the response is closed,
                                    // DownloadError is reported on the resource and the method
                                    // returns without trying again.
                                    if (!this.SaveDownloadData(this.downloadedBuffer.Length))
                                    {
                                        down.CloseResponse();
                                        this.downloadResource.OnDownloadStateChanged(new DownloadStateEventArgs(GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells.ResourceState.DownloadError, "error"));
                                        return;
                                    }
                                }
                                else
                                {
                                    this.downloadedBuffer = binaryReader.ReadBytes((int) leftLength);
                                    // No bytes means the stream ended before the range was filled;
                                    // streamIntact=false makes the outer loop request again from the
                                    // start.
                                    if (this.downloadedBuffer.Length == 0)
                                    {
                                        down.CloseResponse();
                                        streamIntact = false;
                                        break;
                                    }
                                    // Saves only the bytes that ReadBytes returned.
                                    if (!this.SaveDownloadData(this.downloadedBuffer.Length))
                                    {
                                        down.CloseResponse();
                                        this.downloadResource.OnDownloadStateChanged(new DownloadStateEventArgs(GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells.ResourceState.DownloadError, "error"));
                                        return;
                                    }
                                }
                                // Completion is judged from the updated CurrentPosition, so the
                                // segment finishes as soon as it passes EndPosition.
                                if (this.segmentInformation.Downloaded())
                                {
                                    down.CloseResponse();
                                    this.OnResourceSegmentDownloaded(new ResourceSegmentDownloadedArgs(this.segmentInformation.Number));
                                    return;
                                }
                            }
                            while (!this.downloadResource.PauseDownload);
                            // The inner loop ends either through a break after an empty read,
                            // which restarts the range, or because a pause was requested, which
                            // closes the response and returns.
                            if (!streamIntact)
                            {
                                continue;
                            }
                            down.CloseResponse();
                            return;
                        }
                    }
                }
                catch
                {
                    // Any exception, including read timeouts and request failures, is swallowed,
                    // and the outer loop tries again from CurrentPosition.
                    down.CloseResponse();
                }
            }
        }

        /// <summary>
        /// Hashes this segment's bytes, as stored in the local resource file, with MD5 and returns
        /// them as uppercase hex; any failure yields an empty string. FileShare.ReadWrite lets the
        /// open succeed while other handles have the file open for reading or writing.
        /// </summary>
        private string GetLocalResourceSegmentMD5Hash()
        {
            try
            {
                byte[] buffer = null;
                using (FileStream stream = new FileStream(this.downloadResource.ResourceFile.ResourceFileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (BinaryReader binaryReader = new BinaryReader(stream, Encoding.GetEncoding("GB2312")))
                    {
                        binaryReader.BaseStream.Seek(this.segmentInformation.StartPosition, SeekOrigin.Begin);
                        buffer = binaryReader.ReadBytes((int) this.Size);
                        binaryReader.Close();
                    }
                    stream.Close();
                }
                return this.ByteArrayToHexString(new MD5CryptoServiceProvider().ComputeHash(buffer, 0, buffer.Length));
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Takes the number of bytes just read into downloadedBuffer. The lock on the shared
        /// DownloadResource keeps the file write, the position update and the saved totals together
        /// while other segments of the same resource run. If the file write fails, nothing is
        /// advanced and false is returned.
        /// </summary>
        private bool SaveDownloadData(int leftData)
        {
            lock (this.downloadResource)
            {
                if (this.downloadResource.ResourceFile.Write(this.segmentInformation.CurrentPosition, this.downloadedBuffer, leftData))
                {
                    this.segmentInformation.CurrentPosition += leftData;
                    this.downloadResource.ResourceFile.DownloadInfoFile.DownloadInformation.DownloadedSize += leftData;
                    this.downloadResource.ResourceFile.DownloadInfoFile.DownloadInformation.Write(2);
                    // Index 1 rewrites only this segment's CurrentPosition field in the info file,
                    // so the saved progress matches the bytes written.
                    this.segmentInformation.Write(1);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Raises ResourceSegmentDownloaded with the segment number when a handler is attached; the
        /// handler runs on the thread that called Download.
        /// </summary>
        protected void OnResourceSegmentDownloaded(ResourceSegmentDownloadedArgs e)
        {
            if (this.ResourceSegmentDownloaded != null)
            {
                this.ResourceSegmentDownloaded(this, e);
            }
        }

        /// <summary>
        /// Formats each byte as two uppercase hex digits, so {0x0A, 0xFF} becomes "0AFF".
        /// </summary>
        private string ByteArrayToHexString(byte[] values)
        {
            StringBuilder builder = new StringBuilder();
            foreach (byte num in values)
            {
                builder.AppendFormat("{0:X2}", num);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Byte count of the inclusive range: StartPosition 0 and EndPosition 99 give 100.
        /// </summary>
        public long Size
        {
            get
            {
                return ((this.segmentInformation.EndPosition - this.segmentInformation.StartPosition) + 1L);
            }
        }
    }
}
