// Part of the stand-in for the maker's servers (stubs/server, see Program.cs): the catalogue that
// the web-service calls answer from.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace GARSAVO.LM.Stubs.Server
{
    /// <summary>
    /// The server's catalogue: an in-memory SQLite database built at start from the shipped SQL texts
    /// (GARSAVOLearningManager/Databases/Resources.sql, Basics.sql, ResourcesPath.sql) and then the
    /// server's own data/server.sql, in which "{port}" stands for the port the server listens on.
    /// One connection, used by one request at a time.
    /// </summary>
    public sealed class Catalogue
    {
        public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        private static readonly string[] ShippedSql = { "Resources.sql", "Basics.sql", "ResourcesPath.sql" };

        private readonly SqliteConnection connection;
        private readonly object gate = new object();

        public Catalogue(string root, string serverDir, int port)
        {
            connection = new SqliteConnection("Data Source=:memory:");
            connection.Open();

            List<string> files = new List<string>();
            foreach (string name in ShippedSql)
            {
                files.Add(Path.Combine(Path.Combine(Path.Combine(root, "GARSAVOLearningManager"), "Databases"), name));
            }
            files.Add(Path.Combine(Path.Combine(serverDir, "data"), "server.sql"));

            foreach (string file in files)
            {
                string sql = File.ReadAllText(file).Replace("{port}", port.ToString(CultureInfo.InvariantCulture));
                using (SqliteCommand command = new SqliteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The rows of a catalogue table whose _UPDATETIME is after <paramref name="after"/> (all rows
        /// when it is null), in a DataTable named after the table: columns in the table's order,
        /// INT/DOUBLE as Decimal, DATETIME as DateTime, TEXT as String, NULL as DBNull. Null when the
        /// table does not exist or has no _UPDATETIME (server-only tables).
        /// </summary>
        public DataTable ChangedRows(string tableName, DateTime? after)
        {
            lock (gate)
            {
                string table = null;
                using (SqliteCommand command = new SqliteCommand(
                    "SELECT name FROM sqlite_master WHERE type = 'table' AND name = @name COLLATE NOCASE", connection))
                {
                    command.Parameters.AddWithValue("@name", tableName ?? string.Empty);
                    table = command.ExecuteScalar() as string;
                }
                if (table == null)
                {
                    return null;
                }

                DataTable result = new DataTable(table);
                using (SqliteCommand command = new SqliteCommand("PRAGMA table_info([" + table + "])", connection))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string declared = Convert.ToString(reader["type"]).ToUpperInvariant();
                        DataColumn column = result.Columns.Add(Convert.ToString(reader["name"]), ColumnType(declared));
                        if (column.DataType == typeof(DateTime))
                        {
                            column.DateTimeMode = DataSetDateTime.Unspecified;
                        }
                    }
                }
                if (!result.Columns.Contains("_UPDATETIME"))
                {
                    return null;
                }

                string sql = "SELECT * FROM [" + table + "]";
                using (SqliteCommand command = new SqliteCommand(connection))
                {
                    if (after.HasValue)
                    {
                        // The catalogue stores times as text 'yyyy-MM-dd HH:mm:ss', which sorts as time.
                        sql += " WHERE [_UPDATETIME] > @after";
                        command.Parameters.AddWithValue("@after", after.Value.ToString(TimeFormat, CultureInfo.InvariantCulture));
                    }
                    command.CommandText = sql + " ORDER BY rowid";
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        object[] values = new object[result.Columns.Count];
                        while (reader.Read())
                        {
                            for (int i = 0; i < values.Length; i++)
                            {
                                values[i] = ToColumnValue(reader.GetValue(i), result.Columns[i].DataType);
                            }
                            result.Rows.Add(values);
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>The lecture address of a resource (TB_LECTURES of server.sql), or null.</summary>
        public string LectureUrl(long resourceId)
        {
            lock (gate)
            {
                using (SqliteCommand command = new SqliteCommand("SELECT _URL FROM TB_LECTURES WHERE _ID = @id", connection))
                {
                    command.Parameters.AddWithValue("@id", resourceId);
                    object url = command.ExecuteScalar();
                    return url == null || url is DBNull ? null : Convert.ToString(url);
                }
            }
        }

        private static Type ColumnType(string declared)
        {
            if (declared.Contains("INT") || declared.Contains("DOUBLE") || declared.Contains("REAL")
                || declared.Contains("FLOA") || declared.Contains("NUM") || declared.Contains("DEC"))
            {
                return typeof(decimal);
            }
            if (declared.Contains("DATE") || declared.Contains("TIME"))
            {
                return typeof(DateTime);
            }
            return typeof(string);
        }

        private static object ToColumnValue(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                return DBNull.Value;
            }
            if (type == typeof(DateTime))
            {
                if (value is DateTime)
                {
                    return value;
                }
                return DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            if (type == typeof(decimal))
            {
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
