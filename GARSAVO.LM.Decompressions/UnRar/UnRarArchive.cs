// The work is done by SharpCompress's forward-only RAR reader (RAR 1.5 to 5, Unicode names).
using System;
using System.IO;
using System.Text;
using SharpCompress.Common;
using SharpCompress.Readers;
using SharpCompress.Readers.Rar;

namespace GARSAVO.LM.Decompressions.UnRar
{
    /// <summary>
    /// Reads a RAR archive entry by entry: Open, then ReadHeader and Extract for each entry.
    /// </summary>
    public class UnRarArchive : IDisposable
    {
        /// <summary>How the archive is opened.</summary>
        public enum OpenMode
        {
            /// <summary>To extract its entries.</summary>
            Extract
        }

        private RarReader reader;

        /// <summary>Folder the entries are extracted into, keeping their paths inside the archive.</summary>
        public string DestDirectoryPath { private get; set; }

        public void Open(string path, OpenMode mode)
        {
            ReaderOptions options = new ReaderOptions();
            // Names stored without Unicode come from Chinese Windows (code page 936).
            options.ArchiveEncoding = new ArchiveEncoding { Default = Encoding.GetEncoding(936) };
            reader = RarReader.Open(path, options);
        }

        /// <summary>Moves to the next entry; false when there is none.</summary>
        public bool ReadHeader()
        {
            return reader.MoveToNextEntry();
        }

        /// <summary>
        /// Extracts the current entry into DestDirectoryPath (created if missing), overwriting a
        /// file of the same name.
        /// </summary>
        public void Extract()
        {
            Directory.CreateDirectory(DestDirectoryPath);
            reader.WriteEntryToDirectory(DestDirectoryPath, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
        }

        public void Dispose()
        {
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
        }
    }
}
