// Stand-in for the Jet OLE DB provider's OleDbCommand: runs the Jet SQL, translated by JetSql,
// as a SQLite command on the connection's file.
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand : IDisposable
    {
        public OleDbCommand() { }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public OleDbConnection Connection { get; set; }
        public OleDbTransaction Transaction { get; set; }
        public string CommandText { get; set; }

        readonly OleDbParameterCollection parameters = new OleDbParameterCollection();
        public OleDbParameterCollection Parameters { get { return parameters; } }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Build())
                return command.ExecuteNonQuery();
        }

        // An aggregate such as MAX([_UPDATETIME]) has no declared type in SQLite and comes back
        // as the stored text; Jet gives a date there, so such text is returned as a DateTime.
        public object ExecuteScalar()
        {
            using (SqliteCommand command = Build())
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read())
                    return null;
                object value = reader.GetValue(0);
                DateTime date;
                if (value is string && string.IsNullOrEmpty(reader.GetDataTypeName(0))
                    && DateTime.TryParseExact((string)value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    return date;
                return value;
            }
        }

        public void Dispose() { }

        SqliteCommand Build()
        {
            SqliteCommand command = Connection.Sqlite.CreateCommand();
            command.CommandText = JetSql.Translate(CommandText);
            if (Transaction != null)
                command.Transaction = Transaction.Sqlite;
            foreach (OleDbParameter parameter in parameters.Items)
                command.Parameters.Add(new SqliteParameter { Value = parameter.Value });
            return command;
        }
    }
}
