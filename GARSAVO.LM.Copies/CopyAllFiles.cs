/*
 * Builds a flat copy list: every file anywhere under the source folder is paired with a path of
 * the same name directly inside the destination folder, which is created first.
 */
using System.Collections.Generic;
using System.IO;

namespace GARSAVO.LM.Copies
{
    /// <summary>
    /// 拷贝文件夹（含子文件夹）中的全部文件，平铺到目标文件夹中，不保留子文件夹
    /// </summary>
    public class CopyAllFiles : CopyBase
    {
        private readonly string sourceDirectory;
        private readonly string destDirectory;

        public CopyAllFiles(string sourceDirectory, string destDirectory)
        {
            this.sourceDirectory = sourceDirectory;
            this.destDirectory = destDirectory;
        }

        protected override List<KeyValuePair<string, string>> ListFiles()
        {
            string dest = new DirectoryInfo(destDirectory).FullName;
            Directory.CreateDirectory(dest);
            List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
            foreach (FileInfo file in new DirectoryInfo(sourceDirectory).GetFiles("*", SearchOption.AllDirectories))
            {
                // Only the file name is kept, so a.txt in two different subfolders maps to the
                // same destination path.
                files.Add(new KeyValuePair<string, string>(file.FullName, Path.Combine(dest, file.Name)));
            }
            return files;
        }
    }
}
