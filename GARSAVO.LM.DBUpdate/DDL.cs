/*
 * Wraps three file-level database operations, each of which swallows its exceptions. ADOX creates
 * a new Jet database from a connection string. JRO compacts a database into a temporary file,
 * which is then copied over the target. A plain file copy overwrites a destination file.
 */
using System;
using System.IO;
using ADOX;
using JRO;

namespace GARSAVO.LM.DBUpdate
{
    public class DDL
    {
        public static bool CreateDataBase(string connectionString)
        {
            // Stays false if Create throws, so the caller learns only success or failure, never
            // the reason.
            bool result = false;

            Catalog cat = new CatalogClass();
            try
            {
                cat.Create(connectionString);
                cat = null;
                result = true;
            }
            catch (Exception)
            {
            }
            return result;
        }

        public static void CompressAccessDB(string sourceConnectionString, string descConnectionString, string tempFileName, string destFileName)
        {
            JetEngine jetEngine = new JetEngineClass();
            try
            {
                // Compaction is skipped while the .ldb lock file Jet keeps beside an open database
                // exists, so an open file is never copied over.
                if (!File.Exists(destFileName.Replace(new FileInfo(destFileName).Extension, ".ldb")))
                {
                    jetEngine.CompactDatabase(sourceConnectionString, descConnectionString);
                    File.Copy(tempFileName, destFileName, true);
                    File.Delete(tempFileName);
                    jetEngine = null;
                }
            }
            catch (Exception)
            {

            }
        }

        public static void BackupRecovery(string sourceFileName, string descFileName)
        {
            try
            {
                File.Copy(sourceFileName, descFileName, true);
            }
            catch (Exception)
            {

            }
        }
    }
}
