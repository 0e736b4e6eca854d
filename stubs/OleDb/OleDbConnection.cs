// Stand-in for the Jet OLE DB provider's OleDbConnection: opens the SQLite file named by the
// connection string's Data Source through Mono.Data.Sqlite (see JetSql.cs).
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            Sqlite = new SqliteConnection(JetSql.SqliteConnectionString(connectionString));
        }

        public void Open() { Sqlite.Open(); }

        public void Close() { Sqlite.Close(); }

        public void Dispose() { Sqlite.Dispose(); }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(Sqlite.BeginTransaction());
        }

        // Only OleDbSchemaGuid.Tables with the "TABLE" restriction is asked for: the user tables.
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable tables = new DataTable("Tables");
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(
                "SELECT name AS TABLE_NAME, 'TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%' ORDER BY name", Sqlite))
            {
                adapter.Fill(tables);
            }
            return tables;
        }
    }
}
