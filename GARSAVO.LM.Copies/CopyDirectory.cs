/*
 * Mirrors a folder tree. ListFiles walks the source recursively and creates each destination
 * folder, including empty ones, before listing that folder's files, so CopyBase gets pairs whose
 * parent folders already exist. A static helper also sums the sizes of files under a path.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GARSAVO.LM.Copies
{
    /// <summary>
    /// 拷贝文件夹：源文件夹的整个目录树拷贝为目标文件夹
    /// </summary>
    public class CopyDirectory : CopyBase
    {
        private readonly string sourceDirectory;
        private readonly string destDirectory;

        public CopyDirectory(string sourceDirectory, string destDirectory)
        {
            this.sourceDirectory = sourceDirectory;
            this.destDirectory = destDirectory;
        }

        protected override List<KeyValuePair<string, string>> ListFiles()
        {
            List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
            ListFiles(new DirectoryInfo(sourceDirectory), new DirectoryInfo(destDirectory).FullName, files);
            return files;
        }

        private static void ListFiles(DirectoryInfo source, string dest, List<KeyValuePair<string, string>> files)
        {
            // Files are read before the destination folder is created, so an unreadable source
            // folder fails before anything is created at that level.
            FileInfo[] sourceFiles = source.GetFiles();
            Directory.CreateDirectory(dest);
            foreach (FileInfo file in sourceFiles)
            {
                files.Add(new KeyValuePair<string, string>(file.FullName, Path.Combine(dest, file.Name)));
            }
            foreach (DirectoryInfo directory in source.GetDirectories())
            {
                // Each subfolder keeps its name under dest; for example, src\a\b.txt goes to
                // dest\a\b.txt.
                ListFiles(directory, Path.Combine(dest, directory.Name), files);
            }
        }

        /// <summary>
        /// 获取文件夹（含子文件夹）中全部文件的大小（字节），赋给 size；失败时 size 为 -1
        /// </summary>
        public static void GetDirectorySize(string path, ref long size)
        {
            try
            {
                long total = 0;
                foreach (FileInfo file in new DirectoryInfo(path).GetFiles("*", SearchOption.AllDirectories))
                {
                    total += file.Length;
                }
                size = total;
            }
            catch (Exception)
            {
                // -1 marks any failure, such as a missing or unreadable folder; size is only ever
                // replaced, never added to.
                size = -1;
            }
        }
    }
}
