/*
 * Copies one file through CopyBase: ListFiles creates the destination's folder and returns the
 * single pair, and the inherited Start does the block copy, progress and state. Three static
 * helpers wrap size lookup, deletion and a direct overwriting copy, each turning any exception
 * into -1 or false instead of throwing. CopyBase uses DeleteFile to remove a partly written file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GARSAVO.LM.Copies
{
    /// <summary>
    /// 拷贝单个文件；目标为文件路径，目标文件夹不存在时创建
    /// </summary>
    public class CopyFile : CopyBase
    {
        private readonly string sourceFile;
        private readonly string destFile;

        public CopyFile(string sourceFile, string destFile)
        {
            this.sourceFile = sourceFile;
            this.destFile = destFile;
        }

        protected override List<KeyValuePair<string, string>> ListFiles()
        {
            Directory.CreateDirectory(new FileInfo(destFile).DirectoryName);
            List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
            files.Add(new KeyValuePair<string, string>(sourceFile, destFile));
            return files;
        }

        /// <summary>
        /// 获取文件大小（字节），失败返回 -1
        /// </summary>
        public static long GetFileSize(string fileName)
        {
            try
            {
                return new FileInfo(fileName).Length;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// 删除文件；文件不存在也算成功，失败返回 false
        /// </summary>
        public static bool DeleteFile(string fileName)
        {
            try
            {
                // A null or empty name counts as nothing to delete, which lets CopyBase pass its
                // writing path even when no file was being written.
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 覆盖拷贝文件（目标文件夹不存在时创建），失败返回 false
        /// </summary>
        public static bool OverwriteCopy(string sourceFile, string destFile)
        {
            try
            {
                Directory.CreateDirectory(new FileInfo(destFile).DirectoryName);
                // The true argument lets an existing destFile be replaced.
                File.Copy(sourceFile, destFile, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
