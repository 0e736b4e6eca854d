/*
 * Owns the two local files of a download: the partial data file, named after the target with
 * .downloading appended, and the .dat info file. The _RI methods create, test and delete both
 * together, and segments write their bytes at fixed offsets through Write. Integrate renames the
 * finished data file to the target name and removes the info file.
 */
using System;
using System.IO;

namespace GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.LocalFile
{
    public class ResourceFile
    {
        /// <summary>
        /// 资源文件
        /// </summary>
        private FileInfo resourceFileInfo;
        /// <summary>
        /// 资源文件
        /// </summary>
        public FileInfo ResourceFileInfo
        {
            get { return resourceFileInfo; }
        }
        /// <summary>
        /// 资源下载信息文件
        /// </summary>
        private DownloadInfoFile downloadInfoFile;
        /// <summary>
        /// 资源下载信息文件
        /// </summary>
        public DownloadInfoFile DownloadInfoFile
        {
            get { return downloadInfoFile; }
        }
        /// <summary>
        /// 本地资源文件
        /// </summary>
        public ResourceFile() { }
        /// <summary>
        /// 本地资源文件
        /// </summary>
        /// <param name="fileInfo">资源文件信息</param>
        public ResourceFile(FileInfo fileInfo)
        {
            this.resourceFileInfo = fileInfo;
            // If building either path throws, the exception is swallowed, downloadInfoFile stays
            // null and resourceFileInfo keeps the original name.
            try
            {
                // The info path is built from the original name before the rename below, e.g.
                // target.zip gives target.zip.dat and target.zip.downloading.
                downloadInfoFile = new DownloadInfoFile(new FileInfo(string.Format("{0}.dat", resourceFileInfo.FullName)));
                resourceFileInfo = new FileInfo(string.Format("{0}.downloading", resourceFileInfo.FullName));
            }
            catch (Exception) { }
        }

        private bool Create()
        {
            try
            {
                // Creates a missing directory, then an empty data file; an existing data file is
                // truncated to zero length.
                if (!Directory.Exists(resourceFileInfo.DirectoryName))
                {
                    Directory.CreateDirectory(resourceFileInfo.DirectoryName);
                }
                using (FileStream fileStream = resourceFileInfo.Create()) { fileStream.Close(); }
                return true;
            }
            catch (Exception) { return false; }
        }

        public bool Exists()
        {
            return resourceFileInfo.Exists;
        }

        public bool Delete()
        {
            try
            {
                if (resourceFileInfo.Exists)
                {
                    resourceFileInfo.Attributes |= FileAttributes.Normal;
                    resourceFileInfo.Delete();
                }
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// 整合资源
        /// </summary>
        public void Integrate()
        {
            // All exceptions are swallowed, so a failed step leaves the files as they were at that
            // point and the caller is not told.
            try
            {
                System.Threading.Thread.Sleep(1000);
                // Every .downloading in the full path is removed, e.g. a.zip.downloading becomes
                // a.zip.
                string newResourceFullName = resourceFileInfo.FullName.Replace(".downloading", "");
                // An existing target is made deletable and removed first, since MoveTo does not
                // overwrite.
                if (File.Exists(newResourceFullName))
                {
                    FileInfo existingFile = new FileInfo(newResourceFullName);
                    existingFile.Attributes = FileAttributes.Normal;
                    File.Delete(newResourceFullName);
                }
                if (File.Exists(resourceFileInfo.FullName))
                {
                    // Mono's FileInfo keeps the state it read first (missing, when Exists_RI asked
                    // before Create), and its Attributes setter then throws FileNotFoundException.
                    resourceFileInfo.Refresh();
                    resourceFileInfo.Attributes = FileAttributes.Normal;
                    resourceFileInfo.MoveTo(newResourceFullName);
                }
                // The info file goes last, after the data file has its final name.
                if (File.Exists(downloadInfoFile.DownloadInfoFileInfo.FullName))
                {
                    downloadInfoFile.DownloadInfoFileInfo.Attributes = FileAttributes.Normal;
                    downloadInfoFile.DownloadInfoFileInfo.Delete();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 将Buffer写入到本地文件的position处
        /// </summary>
        /// <param name="position">本地文件写入处的位置</param>
        /// <param name="buffer">需要写入的Buffer</param>
        /// <param name="count">需要写入的数据长度</param>
        public bool Write(long position, byte[] buffer, int count)
        {
            FileStream fs = null;
            try
            {
                // Each call opens its own stream on the existing file, so the file must already
                // exist (Create_RI), and FileShare.ReadWrite lets several segment writers hold it
                // at once.
                using (fs = new FileStream(resourceFileInfo.FullName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                    // Writing past the current end extends the file, so segments may land in any
                    // order.
                    fs.Position = position;
                    fs.Write(buffer, 0, count);
                    fs.Close();
                }
                return true;
            }
            catch
            {
                if (fs != null)
                {
                    fs.Close();
                }
                return false;
            }
        }
        /// <summary>
        /// 创建资源文件及资源信息文件
        /// </summary>
        /// <returns></returns>
        public bool Create_RI()
        {
            // && stops early: the info file is created only after the data file was.
            return Create() && downloadInfoFile.Create();
        }
        /// <summary>
        /// 资原文件及资源信息文件是否都存在
        /// </summary>
        /// <returns></returns>
        public bool Exists_RI()
        {
            // Resuming needs both files; either one missing counts as absent.
            return Exists() && downloadInfoFile.Exists();
        }
        /// <summary>
        /// 删除资源文件及资源信息文件
        /// </summary>
        /// <returns></returns>
        public bool Delete_RI()
        {
            // The info file is deleted only when deleting the data file succeeded.
            return Delete() && downloadInfoFile.Delete();
        }
    }
}
