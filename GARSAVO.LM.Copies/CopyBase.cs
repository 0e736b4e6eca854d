/*
 * Drives every concrete copy. A subclass supplies the (source, destination) pairs through
 * ListFiles, and Start sums the source sizes, streams each file through one shared buffer and
 * reports through the two events. Cancellation is a volatile flag that Cancel may set from another
 * thread; Start checks it before each file and before each block. Any exception, including one
 * from ListFiles after Copying has been raised, ends the run with a single Failed or
 * CopyStopForLackSpace state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSAVO.LM.Copies.EventArguments;

namespace GARSAVO.LM.Copies
{
    /// <summary>
    /// 拷贝的公共部分：逐块拷贝文件列表，报告进度与状态，可取消。
    /// Start runs on the calling thread (CopyManager already starts it on a copy thread) and
    /// raises Copying, progress after every block, then one of Completed, Canceled, Failed or
    /// CopyStopForLackSpace. The file being written when a copy is cancelled or fails is deleted;
    /// files finished before it stay.
    /// </summary>
    public abstract class CopyBase : ICopy
    {
        /// <summary>
        /// The buffer is 512 × 1024 = 524,288 bytes per read, and progress is reported once per
        /// block: a 1,200,000-byte file reads 524,288 + 524,288 + 151,424 bytes and gives three
        /// progress events.
        /// </summary>
        private const int BufferSize = 512 * 1024;

        private volatile bool canceled;
        /// <summary>
        /// Holds destination files that were finished or kept because they already existed; a file
        /// interrupted by cancel or failure is never added.
        /// </summary>
        private readonly List<FileInfo> copiedFiles = new List<FileInfo>();

        public event EventHandler<CopyProgressEventArgs> CopyProgressChanged;

        public event EventHandler<CopyStateEvnetArgs> CopyStateChanged;

        public IEnumerable<FileInfo> CopiedFiles
        {
            get { return copiedFiles; }
        }

        /// <summary>
        /// 列出要拷贝的文件（源路径, 目标路径），并创建所需的目标文件夹
        /// </summary>
        protected abstract List<KeyValuePair<string, string>> ListFiles();

        public void Start(bool overwrite)
        {
            string writing = null;
            try
            {
                OnCopyStateChanged(CopyState.Copying);

                List<KeyValuePair<string, string>> files = ListFiles();
                long totalSize = 0;
                foreach (KeyValuePair<string, string> file in files)
                {
                    // The total is fixed from source sizes before anything is written, and a
                    // missing source file throws here, so the run ends as Failed with nothing
                    // copied.
                    totalSize += new FileInfo(file.Key).Length;
                }

                long copiedSize = 0;
                byte[] buffer = new byte[BufferSize];
                foreach (KeyValuePair<string, string> file in files)
                {
                    if (canceled)
                    {
                        break;
                    }

                    // Without overwrite a file already at the destination is kept and counted as
                    // copied.
                    if (!overwrite && File.Exists(file.Value))
                    {
                        // A kept file is counted with its source size so that the running count
                        // still adds up to the total.
                        copiedSize += new FileInfo(file.Key).Length;
                        OnCopyProgressChanged(copiedSize, totalSize);
                    }
                    else
                    {
                        using (FileStream source = new FileStream(file.Key, FileMode.Open, FileAccess.Read, FileShare.Read))
                        using (FileStream dest = new FileStream(file.Value, FileMode.Create, FileAccess.Write))
                        {
                            // This is set only once both streams are open, so cleanup deletes only
                            // a destination this run opened for writing.
                            writing = file.Value;
                            int read;
                            while (!canceled && (read = source.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                dest.Write(buffer, 0, read);
                                copiedSize += read;
                                OnCopyProgressChanged(copiedSize, totalSize);
                            }
                        }
                        // Checked after the streams are closed so that the partial file can be
                        // deleted; writing stays set for that cleanup below.
                        if (canceled)
                        {
                            break;
                        }
                        // Cleared once the file is complete, so a later failure or cancel does not
                        // delete a finished file.
                        writing = null;
                    }
                    copiedFiles.Add(new FileInfo(file.Value));
                }
            }
            catch (Exception ex)
            {
                CopyFile.DeleteFile(writing);
                OnCopyStateChanged(IsDiskFull(ex) ? CopyState.CopyStopForLackSpace : CopyState.Failed);
                return;
            }

            if (canceled)
            {
                CopyFile.DeleteFile(writing);
                OnCopyStateChanged(CopyState.Canceled);
            }
            else
            {
                OnCopyStateChanged(CopyState.Completed);
            }
        }

        public void Cancel()
        {
            canceled = true;
        }

        /// <summary>
        /// ERROR_HANDLE_DISK_FULL (39) or ERROR_DISK_FULL (112)
        /// </summary>
        private static bool IsDiskFull(Exception ex)
        {
            // The low 16 bits of an HRESULT hold the Win32 error code; for example, 0x80070070 &
            // 0xFFFF = 112.
            int code = ex.HResult & 0xFFFF;
            return ex is IOException && (code == 39 || code == 112);
        }

        protected virtual void OnCopyStateChanged(CopyState copyState)
        {
            if (CopyStateChanged != null)
            {
                CopyStateChanged(this, new CopyStateEvnetArgs(copyState));
            }
        }

        protected virtual void OnCopyProgressChanged(long copiedSize, long totalSize)
        {
            if (CopyProgressChanged != null)
            {
                CopyProgressChanged(this, new CopyProgressEventArgs(copiedSize, totalSize));
            }
        }
    }
}
