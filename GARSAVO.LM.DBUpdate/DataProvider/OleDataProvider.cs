/*
 * Keeps local Jet databases in step with incoming remote rows. Before each table is read, the
 * database file and the table are created if missing, using DDL from appSettings. Incoming rows
 * are then merged as SQL text: each row's key is compared with the keys already stored, producing
 * an UPDATE or an INSERT. Cleanup deletes for certain tables are appended to the same list. The
 * whole list runs through OleDbSqlHelper in batched transactions. After all tables are merged,
 * every touched database file is compacted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Configuration;
using System.Globalization;

namespace GARSAVO.LM.DBUpdate.DataProvider
{
    public class OleDataProvider
    {
        /// <summary>
        /// This is the Jet database password that GetConnectionString places into every connection
        /// string.
        /// </summary>
        private const string password = "DATABASE_PASSWORD_PLACEHOLDER";

        private static string GetConnectionString(string fileName)
        {
            // Engine Type=5 makes the Jet 4.0 provider create and open the file in Jet 4 format,
            // which matters when DDL.CreateDataBase receives this string.
            string connString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Engine Type=5;Jet OLEDB:Database Password={1}", fileName, password);
            return connString;
        }

        /// <summary>
        /// Returns false only when the file is missing and creating it fails. CreateTable's result
        /// is ignored, so a failed CREATE still returns true.
        /// </summary>
        private static bool CreateDataBaseAndTables(string fileName, string tableName)
        {
            if (!File.Exists(fileName))
            {
                if (DDL.CreateDataBase(GetConnectionString(fileName)))
                {
                    CreateTable(fileName, tableName);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                CreateTable(fileName, tableName);
            }

            return true;
        }

        /// <summary>
        /// Returns 0 when the table already exists. Otherwise it runs the CREATE statement
        /// configured under the table's name and returns the helper's result, which is -2 on
        /// failure.
        /// </summary>
        internal static int CreateTable(string fileName, string tableName)
        {
            string connectionString = GetConnectionString(fileName);
            if (!OleDbSqlHelper.IsExistTables(connectionString, tableName))
            {
                return OleDbSqlHelper.ExecuteNonQuery(connectionString, GetCreateTablesString(tableName));
            }
            return 0;
        }

        private static string GetCreateTablesString(string tableName)
        {
            string createTablesString = ConfigurationManager.AppSettings[tableName];
            return createTablesString;
        }

        internal static string GetLastUpdateTime(string fileName, string tableName)
        {
            string updateTime = string.Empty;
            // Creating the file and table first means a first run reads an empty table. MAX then
            // yields DBNull, which Convert.ToString turns into an empty string, as it does for the
            // null the helper returns on error.
            if (CreateDataBaseAndTables(fileName, tableName))
            {
                string querySql = string.Format("SELECT MAX([_UPDATETIME]) FROM [{0}]", tableName);
                updateTime = Convert.ToString(OleDbSqlHelper.ExecuteScalar(GetConnectionString(fileName), querySql));
            }
            return updateTime;
        }

        internal static void CompressAccessDB(Dictionary<string, object> dbPathDic)
        {
            if (dbPathDic.Count > 0)
            {
                foreach (string fileName in dbPathDic.Keys)
                {
                    // The stamp joins year, month, day, hour, minute, second and millisecond
                    // without padding. It is prefixed to the file name so that each compaction
                    // target in the system temp folder gets its own name.
                    string time = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();
                    string tempFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), time + System.IO.Path.GetFileName(fileName));
                    DDL.CompressAccessDB(GetConnectionString(fileName), GetConnectionString(tempFilePath), tempFilePath, fileName);
                }
            }
        }

        internal static void GeneratorData(string fileName, string tableName, DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return;
            }

            string connectionString = GetConnectionString(fileName);
            // FillSchema loads the local table's columns and primary key without rows. The key
            // columns and their ordinals drive both key matching and UPDATE generation below.
            DataTable schemaTable = OleDbSqlHelper.QuerySchema(connectionString, string.Format("SELECT * FROM {0}", tableName));
            if (schemaTable == null || schemaTable.Columns.Count == 0 || schemaTable.PrimaryKey == null)
            {
                return;
            }

            if (tableName.Equals("TB_DIRECTORYHIERARCHY"))
            {
                // The delete runs before local keys are captured, so the key set comes back empty
                // and every incoming hierarchy row becomes an INSERT.
                OleDbSqlHelper.ExecuteNonQuery(connectionString, string.Format("DELETE FROM TB_DIRECTORYHIERARCHY "));
            }

            Dictionary<string, object> primaryKeyDictionary = GetPrimaryKeyValueDictionary(CatureLocalDataPrimaryKey(connectionString, tableName, schemaTable));
            List<string> commandList = new List<string>();
            string primaryKey = string.Empty;
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Keys are read from the first N columns of the incoming row, where N is the local
                // key length. The incoming row must therefore put its key columns first, in key
                // order, to match the strings built by GetPrimaryKeyValueDictionary. For example,
                // a row (7, 3, "x") with a two-column key gives "7,3".
                primaryKey = GetPrimaryKeyString(tableName, dataTable.Rows[i], schemaTable.PrimaryKey.Length);
                if (primaryKeyDictionary != null && primaryKeyDictionary.Count > 0 && primaryKeyDictionary.ContainsKey(primaryKey))
                {
                    commandList.Add(UpdateSqlString(tableName, dataTable.Rows[i], dataTable.Columns.Count, schemaTable, primaryKey));
                }
                else
                {
                    commandList.Add(InsertSqlString(tableName, dataTable.Rows[i], dataTable.Columns.Count));
                }
            }

            // This runs after the upserts, so rows that arrive flagged as hidden are first written
            // and then removed in the same batch run.
            if (schemaTable.Columns.Contains("_ISHIDE"))
            {
                commandList.Add(string.Format("DELETE FROM [{0}] WHERE [_ISHIDE] = 1", tableName));
            }

            if (tableName.Equals("TB_DIRECTORYRESOURCES"))
            {
                // Resources whose directory id no longer appears in the hierarchy are removed.
                // Placing this last lets it see the hierarchy rows rewritten above.
                commandList.Add("DELETE FROM TB_DIRECTORYRESOURCES DR WHERE NOT EXISTS (SELECT DH.[_ID] FROM TB_DIRECTORYHIERARCHY DH WHERE DR.[_DIRECTORYID]=DH.[_ID]);");
            }

            EveryTimeUpdate(connectionString, commandList);
            commandList.Clear();
        }

        private static string GetPrimaryKeyString(string tableName, DataRow dataRow, int length)
        {
            string primaryKey = dataRow[0].ToString();
            if (length > 1)
            {
                for (int i = 1; i < length; i++)
                {
                    primaryKey += "," + dataRow[i].ToString();
                }
            }
            return primaryKey;
        }

        /// <summary>
        /// Every table element contributes its name attribute as the key and its database attribute
        /// as the value, and the first entry for a name wins. A read error ends parsing but returns
        /// the entries gathered so far. A missing file returns null, which stops the update.
        /// </summary>
        public static Dictionary<string, string> GetConfigInfo(string configPath)
        {
            if (!File.Exists(configPath))
            {
                return null;
            }

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            XmlTextReader xmlTextReader = null;
            try
            {
                xmlTextReader = new XmlTextReader(configPath);
                while (xmlTextReader.Read())
                {
                    if (xmlTextReader.Name == "table" && xmlTextReader.NodeType == XmlNodeType.Element)
                    {
                        string tableName = xmlTextReader.GetAttribute("name");
                        string OwnerDatabase = xmlTextReader.GetAttribute("database");
                        if (!dictionary.ContainsKey(tableName))
                        {
                            dictionary.Add(tableName, OwnerDatabase);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                }
            }
            return dictionary;
        }

        private static DataTable CatureLocalDataPrimaryKey(string connectionString, string tableName, DataTable schemaTable)
        {
            if (schemaTable == null || schemaTable.PrimaryKey == null || schemaTable.PrimaryKey.Length == 0)
            {
                return null;
            }

            // This selects the key columns in the schema's key order so each local row can be
            // joined into the same comma string as the incoming keys. For example, a key of (_ID,
            // _TYPE) gives "SELECT [_ID],[_TYPE] FROM T".
            string querySql = string.Format("SELECT [{0}]", schemaTable.PrimaryKey[0].ColumnName);
            if (schemaTable.PrimaryKey.Length > 1)
            {
                for (int i = 1; i < schemaTable.PrimaryKey.Length; i++)
                {
                    querySql += "," + string.Format("[{0}]", schemaTable.PrimaryKey[i].ColumnName);
                }
            }
            querySql += string.Format(" FROM {0}", tableName);

            return OleDbSqlHelper.Query(connectionString, querySql);
        }

        /// <summary>
        /// Builds a set of comma-joined key strings, whose values are all null. It returns null
        /// when the local table has no rows, which sends every incoming row to InsertSqlString.
        /// </summary>
        private static Dictionary<string, object> GetPrimaryKeyValueDictionary(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }

            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                string primaryKeyValue = dataTable.Rows[i][dataTable.Columns[0]].ToString();
                if (dataTable.Columns.Count > 1)
                {
                    for (int j = 1; j < dataTable.Columns.Count; j++)
                    {
                        primaryKeyValue += "," + dataTable.Rows[i][dataTable.Columns[j]].ToString();
                    }
                }
                if (!dictionary.ContainsKey(primaryKeyValue))
                {
                    dictionary.Add(primaryKeyValue, null);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// VALUES is positional, so the incoming columns must follow the local table's column
        /// order. Decimals use invariant culture so the decimal mark is a period, quotes are
        /// doubled, dates become Jet #...# literals, and DBNull becomes NULL. For example, a row
        /// (5m, "O'Neil", DBNull) gives "INSERT INTO [T] VALUES( 5,'O''Neil',NULL)".
        /// </summary>
        private static string InsertSqlString(string tableName, DataRow dataRow, int columnsCount)
        {
            string sql = string.Format("INSERT INTO [{0}] VALUES( ", tableName);
            for (int i = 0; i < columnsCount; i++)
            {
                switch (dataRow[i].GetType().Name)
                {
                    case "Decimal":
                        sql += string.Format(CultureInfo.InvariantCulture, "{0}", Convert.ToDecimal(dataRow[i]));
                        break;
                    case "String":
                        sql += string.Format("'{0}'", dataRow[i].ToString().Replace("'", "''"));
                        break;
                    case "DateTime":
                        sql += string.Format("#{0}#", Convert.ToDateTime(dataRow[i]).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                        break;
                    case "DBNull":
                        sql += string.Format("NULL");
                        break;
                    default:
                        break;
                }
                sql += i == columnsCount - 1 ? ")" : ",";
            }
            return sql;
        }

        /// <summary>
        /// Key columns go into WHERE, joined by AND, and all other columns go into SET, using the
        /// local schema's column names by index. The WHERE clause is appended after the last
        /// column. For example, with key _ID at ordinal 0 and the row (12, "A", date), the result
        /// is "UPDATE [T] SET [NAME]='A',[_UPDATETIME]=#...# WHERE  [_ID]=12".
        /// </summary>
        private static string UpdateSqlString(string tableName, DataRow dataRow, int columnsCount, DataTable schemaTable, string primaryKey)
        {
            string sql = string.Format("UPDATE [{0}] SET ", tableName);
            string condition = string.Format(" WHERE ");
            int pkIndex = 0;
            for (int i = 0; i < columnsCount; i++)
            {
                // A column is treated as a key column only when its ordinal equals the next
                // expected key column. This relies on PrimaryKey listing the key columns in
                // ascending ordinal order.
                if (schemaTable.PrimaryKey.Length > pkIndex && schemaTable.PrimaryKey[pkIndex].Ordinal == i)
                {
                    // Key values are written as bare integers, so each key value must convert to
                    // Int32.
                    condition += string.Format(" [{0}]={1}", schemaTable.PrimaryKey[pkIndex].ColumnName, Convert.ToInt32(dataRow[i]));
                    pkIndex++;
                    if (schemaTable.PrimaryKey.Length > pkIndex)
                    {
                        condition += " AND ";
                    }
                }
                else
                {
                    switch (dataRow[i].GetType().Name)
                    {
                        case "Decimal":
                            sql += string.Format(CultureInfo.InvariantCulture, "[{0}]={1}", schemaTable.Columns[i].ColumnName, Convert.ToDecimal(dataRow[i]));
                            break;
                        case "String":
                            sql += string.Format("[{0}]='{1}'", schemaTable.Columns[i].ColumnName, dataRow[i].ToString().Replace("'", "''"));
                            break;
                        case "DateTime":
                            sql += string.Format("[{0}]=#{1}#", schemaTable.Columns[i].ColumnName, Convert.ToDateTime(dataRow[i]).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                            break;
                        case "DBNull":
                            sql += string.Format("[{0}]=NULL", schemaTable.Columns[i].ColumnName);
                            break;
                        default:
                            break;
                    }
                    sql += i == columnsCount - 1 ? condition : ",";
                }
            }
            return sql;
        }

        // Executes the commands in batches of 200, each batch in its own transaction.
        private static void EveryTimeUpdate(string connectionString, List<string> sqlList)
        {
            List<string> commandTexts = new List<string>();
            int capacity = 200;
            int i = 0;

            // For example, with 450 commands the loop runs twice, covering indexes 0–199 and
            // 200–399, and leaves i at 2. The tail check then sends the remaining 50 from index
            // 400. With exactly 400 commands, the tail check sends nothing.
            for (i = 0; i < sqlList.Count / capacity; i++)
            {
                commandTexts = sqlList.GetRange(i * capacity, capacity);
                OleDbSqlHelper.ExecuteNonQuery(connectionString, commandTexts);
            }
            if (sqlList.Count > i * capacity)
            {
                commandTexts = sqlList.GetRange(i * capacity, sqlList.Count - i * capacity);
                OleDbSqlHelper.ExecuteNonQuery(connectionString, commandTexts);
            }
        }
    }
}
