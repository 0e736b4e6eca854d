/*
 * Provides static OleDb wrappers in which every call opens and closes its own connection from the
 * given connection string. Errors are swallowed and reported as a return value instead: -2 for
 * non-queries, null for scalars, tables and sets, and false for the table check. The two list
 * overloads run several commands on one connection inside a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace GARSAVO.LM.DBUpdate
{
    public class OleDbSqlHelper
    {
        /// <summary>
        /// Returns the number of affected rows, or -2 if the connection or the command fails.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, string commandText)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(connectionString))
                {
                    connection.Open();
                    using (OleDbCommand command = new OleDbCommand(commandText, connection))
                    {
                        return command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                return -2;
            }
        }

        /// <summary>
        /// Each command's own exception is swallowed inside the loop, so a failing statement is
        /// skipped and the rest still commit. The rollback and the -2 result happen only when
        /// opening, beginning the transaction or committing throws. The result sums the affected
        /// rows of the commands that succeeded.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, List<string> commandTexts)
        {
            int result = 0;
            OleDbTransaction dbTransaction = null;
            OleDbConnection connection = new OleDbConnection(connectionString);
            try
            {
                connection.Open();
                dbTransaction = connection.BeginTransaction();
                using (OleDbCommand command = new OleDbCommand())
                {
                    command.Connection = connection;
                    command.Transaction = dbTransaction;
                    for (int i = 0; i < commandTexts.Count; i++)
                    {
                        command.CommandText = commandTexts[i];
                        try
                        {
                            result += command.ExecuteNonQuery();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                dbTransaction.Commit();
            }
            catch (Exception)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }
                return -2;
            }
            finally
            {
                connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Here any failing command rolls back the whole batch and returns -2. Because the SQL
        /// texts are dictionary keys, each distinct statement can appear only once per call.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, Dictionary<string, OleDbParameter[]> commandTexts)
        {
            int result = 0;
            OleDbTransaction dbTransaction = null;
            OleDbConnection connection = new OleDbConnection(connectionString);
            try
            {
                connection.Open();
                dbTransaction = connection.BeginTransaction();
                using (OleDbCommand command = new OleDbCommand())
                {
                    command.Connection = connection;
                    command.Transaction = dbTransaction;
                    foreach (string key in commandTexts.Keys)
                    {
                        command.CommandText = key;
                        // The command object is reused, so earlier parameters are cleared first.
                        // OleDb binds parameters by position, so each array must follow the order
                        // of its placeholders.
                        command.Parameters.Clear();
                        command.Parameters.AddRange(commandTexts[key]);
                        result += command.ExecuteNonQuery();
                    }
                }
                dbTransaction.Commit();
            }
            catch (Exception)
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }
                return -2;
            }
            finally
            {
                connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Returns the first column of the first row. It returns null on any error, and DBNull when
        /// the query yields a null value.
        /// </summary>
        public static object ExecuteScalar(string connectionString, string commandText)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(connectionString))
                {
                    connection.Open();
                    using (OleDbCommand command = new OleDbCommand(commandText, connection))
                    {
                        return command.ExecuteScalar();
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null on failure, which callers can tell apart from an empty but valid result
        /// table.
        /// </summary>
        public static DataTable Query(string connectionString, string commandText)
        {
            DataTable result = new DataTable();
            try
            {
                using (OleDbConnection connection = new OleDbConnection(connectionString))
                {
                    connection.Open();
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(commandText, connection))
                    {
                        adapter.Fill(result);
                    }
                    connection.Close();
                }
            }
            catch (Exception)
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Fills one table per entry, named by its key, over a shared connection. A single failing
        /// query discards the whole set and returns null.
        /// </summary>
        public static DataSet Querys(string connectionString, Dictionary<string, string> commandTexts)
        {
            DataSet result = new DataSet();
            try
            {
                using (OleDbConnection connection = new OleDbConnection(connectionString))
                {
                    connection.Open();
                    foreach (string key in commandTexts.Keys)
                    {
                        using (OleDbDataAdapter adapter = new OleDbDataAdapter(commandTexts[key], connection))
                        {
                            adapter.Fill(result, key);
                        }
                    }
                    connection.Close();
                }
            }
            catch (Exception)
            {
                return null;
            }
            return result;
        }

        public static bool IsExistTables(string connectionString, string tableName)
        {
            DataTable dt = new DataTable();
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();
                    // The restriction array filters on TABLE_TYPE, so only user tables of type
                    // TABLE are listed. If the schema call throws, dt remains the empty table
                    // created above and the method returns false.
                    dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                    conn.Close();
                }
            }
            catch (Exception)
            { }
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string name = dt.Rows[i]["TABLE_NAME"].ToString();
                    // This is an exact, case-sensitive comparison against the catalog's table
                    // name.
                    if (name == tableName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static DataTable QuerySchema(string connectionString, string commandText)
        {
            DataTable dataTable = new DataTable();
            try
            {
                using (OleDbConnection connection = new OleDbConnection(connectionString))
                {
                    connection.Open();
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(commandText, connection))
                    {
                        // SchemaType.Source loads the column definitions and the primary key as
                        // the database reports them, without reading any rows.
                        adapter.FillSchema(dataTable, SchemaType.Source);
                    }
                    connection.Close();
                }
            }
            catch (Exception)
            {
                return null;
            }
            return dataTable;
        }
    }
}
