// The work is done by SharpCompress's ZIP archive reader.
using System.IO;
using System.Text;
using SharpCompress.Archives;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using SharpCompress.Readers;

namespace GARSAVO.LM.Decompressions.UnZip
{
    /// <summary>
    /// Unpacks ZIP archives.
    /// </summary>
    public static class UnZipArchive
    {
        /// <summary>
        /// Extracts every entry of the archive into destDirectory (created if missing), keeping the
        /// paths inside the archive and overwriting files of the same name.
        /// </summary>
        public static void UnZipFile(string zipPath, string destDirectory)
        {
            Directory.CreateDirectory(destDirectory);
            ReaderOptions options = new ReaderOptions();
            // Names without the UTF-8 flag come from Chinese Windows (code page 936).
            options.ArchiveEncoding = new ArchiveEncoding { Default = Encoding.GetEncoding(936) };
            using (ZipArchive archive = ZipArchive.Open(zipPath, options))
            {
                archive.WriteToDirectory(destDirectory, new ExtractionOptions { ExtractFullPath = true, Overwrite = true }, null);
            }
        }
    }
}
