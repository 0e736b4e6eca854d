/*
 * Reads and writes the hidden .dat file that records a resource's download progress. Create writes
 * the file header through a writer using the header's code page and closes it. It then lets
 * DownloadInformation write its record to the same file and marks the file hidden. Read loads the
 * DownloadInformation record, then one SegmentInformation for each of MaxDownloadThreadNumber, in
 * that order from one reader. It appends them to SegmentInformations for ResourceSegmentFactory to
 * restart.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.LocalFile
{
    public class DownloadInfoFile
    {
        private FileInfo downloadInfoFileInfo;
        /// <summary>
        /// 下载信息文件
        /// </summary>
        public FileInfo DownloadInfoFileInfo
        {
            get { return downloadInfoFileInfo; }
        }
        /// <summary>
        /// 文件头信息
        /// </summary>
        private FileHeader fileHeader = new FileHeader();
        /// <summary>
        /// 文件头信息
        /// </summary>
        public FileHeader FileHeader
        {
            get { return fileHeader; }
        }
        /// <summary>
        /// 下载文件的信息
        /// </summary>
        private DownloadInformation downloadInformation = new DownloadInformation();
        /// <summary>
        /// 下载文件的信息
        /// </summary>
        public DownloadInformation DownloadInformation
        {
            get { return downloadInformation; }
        }
        /// <summary>
        /// 已进行的下载段信息
        /// </summary>
        private List<SegmentInformation> segmentInformations = new List<SegmentInformation>();
        /// <summary>
        /// 已进行的下载段信息
        /// </summary>
        public List<SegmentInformation> SegmentInformations
        {
            get { return segmentInformations; }
        }
        /// <summary>
        /// 单一文件的下载信息文件
        /// </summary>
        public DownloadInfoFile() { }
        /// <summary>
        /// 单一文件的下载信息文件
        /// </summary>
        /// <param name="downloadInfoFileInfo">下载信息文件详细信息</param>
        public DownloadInfoFile(FileInfo downloadInfoFileInfo)
        {
            this.downloadInfoFileInfo = downloadInfoFileInfo;
            // Shares this FileInfo with the record; Create and DownloadResource call its Write
            // without passing a stream.
            downloadInformation = new DownloadInformation(this.downloadInfoFileInfo);
        }
        /// <summary>
        /// 新建下载信息文件
        /// </summary>
        /// <returns></returns>
        public bool Create()
        {
            // Any exception in writing the header, the record or the attribute makes this return
            // false.
            try
            {
                // FileInfo.Create truncates an existing file, so any saved progress there is lost.
                using (FileStream fs = downloadInfoFileInfo.Create())
                {
                    using (BinaryWriter bw = new BinaryWriter(fs, Encoding.GetEncoding(FileHeader.Codepage)))
                    {
                        fileHeader.Write(bw);
                        bw.Close();
                    }
                    fs.Close();
                }
                // Runs after both streams are closed, so the record's own write does not meet an
                // open stream from this method.
                downloadInformation.Write(-1);
                downloadInfoFileInfo.Attributes = downloadInfoFileInfo.Attributes | FileAttributes.Hidden;
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// 下载的信息文件是否存在
        /// </summary>
        /// <returns></returns>
        public bool Exists()
        {
            return downloadInfoFileInfo.Exists;
        }
        /// <summary>
        /// 删除下载信息文件
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            try
            {
                if (downloadInfoFileInfo.Exists)
                {
                    downloadInfoFileInfo.Attributes |= FileAttributes.Normal;
                    downloadInfoFileInfo.Delete();
                }
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// 读取下载的文件信息
        /// </summary>
        /// <returns></returns>
        public bool Read()
        {
            // A false result, from any exception including a short or missing file, makes
            // DownloadResource delete and recreate both files.
            try
            {
                // FileShare.ReadWrite lets the read succeed while other streams still have the
                // file open for writing.
                using (FileStream fs = new FileStream(downloadInfoFileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (BinaryReader br = new BinaryReader(fs, Encoding.GetEncoding(FileHeader.Codepage)))
                    {
                        downloadInformation.Read(br);
                        for (int I = 0; I < downloadInformation.MaxDownloadThreadNumber; I++)
                        {
                            segmentInformations.Add(new SegmentInformation(downloadInfoFileInfo, I));//第I段
                            segmentInformations[I].Read(br);
                        }
                        br.Close();
                    }
                    fs.Close();
                }
                return true;
            }
            catch { return false; }
        }
    }
}
