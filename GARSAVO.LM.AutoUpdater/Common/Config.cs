using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace GARSAVO.LM.AutoUpdater.Common
{
    /// <summary>
    /// 本地文件清单 Config\UpdateList.xml：每个文件的版本记录（LocalFile）。
    /// IsUpdateCompleted：这个版本已下载完；IsNeedUpdate：下载的 .bbkt 文件等待在重启时放到位。
    /// </summary>
    public static class Config
    {
        private static string FFileName = Application.StartupPath + @"\Config\" + @"UpdateList.xml";

        private static XmlSerializer serializer = new XmlSerializer(typeof(List<LocalFile>));

        /// <summary>
        /// 读取本地清单；没有清单时为空
        /// </summary>
        public static List<LocalFile> LoadLocalFiles()
        {
            if (!File.Exists(FFileName))
            {
                return new List<LocalFile>();
            }
            using (FileStream stream = new FileStream(FFileName, FileMode.Open, FileAccess.Read))
            {
                return (List<LocalFile>)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// 写入本地清单
        /// </summary>
        public static void SaveLocalFiles(List<LocalFile> localFiles)
        {
            using (FileStream stream = new FileStream(FFileName, FileMode.Create, FileAccess.Write))
            {
                serializer.Serialize(stream, localFiles);
            }
        }

        /// <summary>
        /// 记录一个文件（替换它原来的记录）
        /// </summary>
        public static void Save(string path, string lastVer, string mark, string previousMark, string size, string isDepress, string isAutoRun, string isUpdateCompleted, string isNeedUpdate)
        {
            List<LocalFile> localFiles = LoadLocalFiles();
            localFiles.RemoveAll(localFile => localFile.Path == path);
            localFiles.Add(new LocalFile(path, lastVer, mark, previousMark, Convert.ToInt64(size), Convert.ToBoolean(isDepress), Convert.ToBoolean(isAutoRun), Convert.ToBoolean(isUpdateCompleted), Convert.ToBoolean(isNeedUpdate)));
            SaveLocalFiles(localFiles);
        }

        /// <summary>
        /// 全部文件下载完毕：下载好的 .bbkt 文件都等待在重启时放到位
        /// </summary>
        public static void UpdateDownloadCompleted()
        {
            List<LocalFile> localFiles = LoadLocalFiles();
            foreach (LocalFile localFile in localFiles)
            {
                if (File.Exists(Path.Combine(Application.StartupPath, localFile.Path + ".bbkt")))
                {
                    localFile.IsNeedUpdate = true;
                }
            }
            SaveLocalFiles(localFiles);
        }
    }
}
