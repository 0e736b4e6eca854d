/*
 * Unpacks a .rar or .zip archive into a folder named after the archive without its extension,
 * deletes the archive, and reports where the content ended up. DecompressionFile extracts and
 * returns false with the original name for other extensions or any error. GetDecompressionFilePath
 * lists the extracted files through GetAllFiles and, when one file remains, moves it beside the
 * archive and removes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using GARSAVO.LM.Decompressions.UnRar;
using GARSAVO.LM.Decompressions.UnZip;

namespace GARSAVO.LM.DownloadZone.Core.Decompression
{
    public class DecompressionManager
    {
        /// <summary>
        /// destFileName receives the single extracted file, the extraction folder, or on false the
        /// unchanged input path. Example: D:\dl\book.zip loses its four-character extension and
        /// extracts to D:\dl\book; the extension match ignores case.
        /// </summary>
        public static bool DecompressionFile(string fileName, ref string destFileName)
        {
            try
            {
                FileInfo fi = new FileInfo(fileName);
                string decompressionDirectory = string.Empty;
                switch (fi.Extension.ToLower())
                {
                    case ".rar":
                        decompressionDirectory = fi.FullName.Substring(0, fi.FullName.Length - fi.Extension.Length);
                        using (UnRarArchive archive = new UnRarArchive())
                        {
                            archive.DestDirectoryPath = decompressionDirectory;
                            archive.Open(fi.FullName, UnRarArchive.OpenMode.Extract);
                            while (archive.ReadHeader())
                            {
                                archive.Extract();
                            }
                        }
                        // Attributes are reset to Normal before Delete so a read-only archive can
                        // still be removed.
                        fi.Attributes = FileAttributes.Normal;
                        fi.Delete();
                        destFileName = GetDecompressionFilePath(decompressionDirectory, fi);
                        return true;
                        
                    case ".zip":
                        decompressionDirectory = fi.FullName.Substring(0, fi.FullName.Length - fi.Extension.Length);
                        UnZipArchive.UnZipFile(fi.FullName, decompressionDirectory);
                        fi.Attributes = FileAttributes.Normal;
                        fi.Delete();
                        destFileName = GetDecompressionFilePath(decompressionDirectory, fi);
                        return true;
                        
                }
                // Any other extension leaves the file in place.
                destFileName = fileName;
                return false;
            }
            catch (Exception)
            {
                destFileName = fileName;
                return false;
            }
        }

        /// <summary>
        /// With exactly two files, one whose name contains the fixed marker text is deleted so the
        /// other counts as the only result. With exactly one file left, it is moved next to the
        /// archive, replacing any same-named file, and the extraction folder is deleted with its
        /// contents; otherwise the folder path is returned.
        /// </summary>
        private static string GetDecompressionFilePath(string decompressionDirectory, FileInfo fileInfo)
        {
            try
            {
                DirectoryInfo directory = new DirectoryInfo(decompressionDirectory);

                List<FileInfo> allFiles = new List<FileInfo>();                
                GetAllFiles(decompressionDirectory, ref allFiles);
                // If listing failed, GetAllFiles has set the list to null, this Count access
                // throws, and the catch returns the folder path.
                if (allFiles.Count == 2)
                {
                    for (int i = 0; i < allFiles.Count; i++)
                    {
                        if (allFiles[i].Name.Contains("下载说明"))
                        {
                            allFiles[i].Attributes = FileAttributes.Normal;
                            allFiles[i].Delete();
                            allFiles.RemoveAt(i);
                        }
                    }
                }
                if (allFiles.Count == 1)
                {
                    string desName = Path.Combine(fileInfo.DirectoryName, allFiles[0].Name);
                    if (File.Exists(desName))
                    {
                        FileInfo deleteFileInfo = new FileInfo(desName);
                        deleteFileInfo.Attributes = FileAttributes.Normal;
                        deleteFileInfo.Delete();
                    }
                    allFiles[0].MoveTo(desName);
                    Utilities.CommonUtilities.SetDirectoryAttributes(directory.FullName, FileAttributes.Normal);
                    directory.Delete(true);
                    return desName;
                }
                else
                {
                    return decompressionDirectory;
                }
            }
            catch (Exception)
            {
                return decompressionDirectory;
            }
        }

        /// <summary>
        /// Adds the files of directoryName, then recurses into each subfolder, depth first; on any
        /// error the caller's list is replaced with null, and the null check makes later calls
        /// stop.
        /// </summary>
        static void GetAllFiles(string directoryName, ref List<FileInfo> allFiles)
        {
            if (allFiles == null)
            {
                return;
            }
            try
            {
                foreach (string fileName in Directory.GetFiles(directoryName))
                {
                    FileInfo fileInfo = new FileInfo(fileName);
                    allFiles.Add(fileInfo);
                }

                foreach (string subPath in Directory.GetDirectories(directoryName))
                {
                    GetAllFiles(subPath, ref allFiles);
                }
            }
            catch (Exception)
            {
                allFiles = null;
            }
        }
    }
}
