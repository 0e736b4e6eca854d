/*
 * Static helpers that run SQL through OLE DB. Each call opens its own connection from the given
 * connection string and closes it before returning. The list and dictionary overloads of
 * ExecuteNonQuery run several statements inside one transaction and commit only when all of them
 * succeed. Exceptions from the main work are caught, their message is logged through
 * LMSysEnvironment.logger, and a sentinel is returned: -2 for updates and null for scalar and
 * table queries. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using GARSAVO.LM.SysEnvironments.LMSys;

namespace GARSAVO.LM.LocalDataProviders.Access
{
    /// <summary>
    /// 操作Access数据库的辅助类
    /// </summary>
    public class AccessSqlHelper
    {
        /// <summary>
        /// 执行SQL更新(Update, Insert)
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="commandText">SQL语句</param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string connectionString, string commandText)
        {
            // Any exception from opening or executing is logged and turned into -2. A successful
            // call returns the provider's count, which is zero or more for updates and -1 for
            // statements that report no row count.
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();
                    using (OleDbCommand command = new OleDbCommand(commandText, conn))
                    {
                        return command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return -2;
            }
        }
        /// <summary>
        /// 事务执行SQL更新(Update, Insert) 
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="commandTexts">SQL语句列表</param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string connectionString, List<string> commandTexts)
        {
            // Sum of the rows reported by every statement. It is returned only after the commit,
            // so a caller never sees a partial total.
            int resultSumCount = 0;
           
            // Stays null until BeginTransaction succeeds, so a failure in Open skips the rollback
            // below.
            OleDbTransaction trans = null;
            // Created outside a using block; the finally clause closes it on every path, after
            // either the commit or the rollback.
            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {
                conn.Open();
                trans = conn.BeginTransaction();
                // One command is reused for all statements. Only its text changes, and it stays
                // bound to the transaction throughout.
                using (OleDbCommand command = new OleDbCommand())
                {
                    command.Connection = conn;
                    command.Transaction = trans;
                    // Statements run in list order. The first one that throws stops the loop, the
                    // rollback undoes the earlier ones, and the method returns -2. An empty list
                    // commits an empty transaction and returns 0.
                    for (int i = 0; i < commandTexts.Count; i++)
                    {
                        command.CommandText = commandTexts[i];
                        resultSumCount += command.ExecuteNonQuery();
                    }
                }
                //提交事务
                trans.Commit();
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    //回滚事务
                    trans.Rollback();
                }
                LMSysEnvironment.logger.Error(ex.Message);
                return -2;
            }
            finally
            {
                conn.Close();
            }
            return resultSumCount;
        }

        /// <summary>
        /// 事务执行SQL更新(Update, Insert)
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="commandTexts">SQL语句及参数</param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string connectionString, Dictionary<string, OleDbParameter[]> commandTexts)
        {
            // Uses the same transaction pattern as the list overload. Each key is a SQL text and
            // its value is that statement's parameters; because keys are unique, the same text
            // cannot run twice in one call.
            int resultSumCount = 0;
            OleDbTransaction trans = null;
            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {
                conn.Open();
                trans = conn.BeginTransaction();
                using (OleDbCommand command = new OleDbCommand())
                {
                    command.Connection = conn;
                    command.Transaction = trans;
                    // Statements run in the dictionary's key enumeration order, which the
                    // Dictionary type does not promise to match insertion order.
                    foreach (string commandText in commandTexts.Keys)
                    {
                        command.CommandText = commandText;
                        // Clearing first keeps the previous statement's parameters off this one.
                        // OLE DB binds parameters by position, so each array must list its values
                        // in the order of the statement's placeholders.
                        command.Parameters.Clear();
                        command.Parameters.AddRange(commandTexts[commandText]);
                        resultSumCount += command.ExecuteNonQuery();
                    }
                }
                //提交事务
                trans.Commit();
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    //回滚事务
                    trans.Rollback();
                }
                LMSysEnvironment.logger.Error(ex.Message);
                return -2;
            }
            finally
            {
                conn.Close();
            }
            return resultSumCount;
        }

        /// <summary>
        /// 执行SQL查询
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="commandText">SQL语句</param>
        /// <returns></returns>
        public static object ExecuteScalar(string connectionString, string commandText)
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();
                    using (OleDbCommand command = new OleDbCommand(commandText, conn))
                    {
                        // Returns the first column of the first row. Null comes back both for a
                        // query with no rows and from the catch below, so callers cannot tell
                        // those two cases apart.
                        return command.ExecuteScalar();
                    }
                }
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 执行SQL查询
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="commandText">SQL语句</param>
        /// <returns></returns>
        public static DataTable Query(string connectionString, string commandText)
        {
            // Fill adds the rows here. On any error the partly filled table is dropped and null is
            // returned instead.
            DataTable dt = new DataTable();
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(commandText, conn))
                    {
                        adapter.Fill(dt);
                    }

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 执行SQL查询
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="commandTexts">表名及SQL语句</param>
        /// <returns>返回结果集</returns>
        public static DataSet Querys(string connectionString, Dictionary<string, string> commandTexts)
        {
            // Each key names the DataTable that its query fills inside this one DataSet, and all
            // queries share one open connection.
            DataSet dataSet = new DataSet();
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();
                    // Queries run one after another in key order. If any of them fails, the whole
                    // DataSet is discarded and null is returned, even when earlier tables were
                    // already filled.
                    foreach (string name in commandTexts.Keys)
                    {
                        using (OleDbDataAdapter adapter = new OleDbDataAdapter(commandTexts[name], conn))
                        {
                            adapter.Fill(dataSet, name);
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return null;
            }
            return dataSet;
        }
    }
}
