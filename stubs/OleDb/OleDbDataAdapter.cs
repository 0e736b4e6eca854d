// Stand-in for the Jet OLE DB provider's OleDbDataAdapter: fills through Mono.Data.Sqlite, whose
// column types follow the declared types (INT Int32, DOUBLE Double, DATETIME DateTime, TEXT String).
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbDataAdapter : IDisposable
    {
        readonly SqliteDataAdapter adapter;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            adapter = new SqliteDataAdapter(JetSql.Translate(selectCommandText), selectConnection.Sqlite);
        }

        public int Fill(DataTable dataTable) { return adapter.Fill(dataTable); }

        public int Fill(DataSet dataSet, string srcTable) { return adapter.Fill(dataSet, srcTable); }

        // Columns in the table's order, PrimaryKey set from the table's key.
        public DataTable FillSchema(DataTable dataTable, SchemaType schemaType)
        {
            return adapter.FillSchema(dataTable, schemaType);
        }

        public void Dispose() { adapter.Dispose(); }
    }
}
