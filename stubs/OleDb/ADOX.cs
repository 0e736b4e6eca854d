// Stand-in for ADOX (Microsoft ADO Ext. for DDL and Security), the Jet catalog: Create makes an
// empty SQLite database file at the connection string's Data Source (see JetSql.cs).
using System;
using System.IO;
using System.Data.OleDb;
using Mono.Data.Sqlite;

namespace ADOX
{
    public interface Catalog
    {
        void Create(string ConnectString);
    }

    public class CatalogClass : Catalog
    {
        public void Create(string ConnectString)
        {
            string file = JetSql.FileOf(ConnectString);
            if (File.Exists(file))
                throw new IOException("Database already exists: " + file);
            SqliteConnection.CreateFile(file);
        }
    }
}
