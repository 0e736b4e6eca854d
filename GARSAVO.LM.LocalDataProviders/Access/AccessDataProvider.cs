/*
 * Builds Jet OLE DB connection strings for local .EDBC database files and runs SQL text built by
 * string formatting against them through AccessSqlHelper, handing back DataTables, DataSets,
 * scalars or row counts. The Load methods take a database name and a last-update time.
 * DateTime.MinValue means a full load, and any other value adds an _UPDATETIME filter so that only
 * newer rows return. Queries that join through TB_CATALOGS are limited to
 * LMSysEnvironment.CurrentModelID. The download-queue methods all use the "DownloadedResources"
 * database. Every method opens its database through GetAccessDatabaseConnectionString, so file
 * locations and provider settings are decided in that one place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.SysEnvironments.LMSys;

namespace GARSAVO.LM.LocalDataProviders.Access
{
    /// <summary>
    /// Holds only static members and is declared abstract, so callers use it as a static gateway to
    /// the local databases and never create an instance.
    /// </summary>
    public abstract class AccessDataProvider
    {
        /// <summary>
        /// Shared lock object. Only DownloadResource_Update takes it, so concurrent update batches
        /// run one at a time. Inserts and deletes on the same table do not take it.
        /// </summary>
        private static object obj = new object();

        /// <summary>
        /// 获取Access数据库连接字符串
        /// </summary>
        /// <param name="accessDatabaseName">数据库名称，不带.edbc后缀，例如，Resources</param>
        /// <returns>返回Access数据库连接字符串</returns>
        private static string GetAccessDatabaseConnectionString(string accessDatabaseName)
        {
            string dbFile = Path.Combine(LMSysEnvironment.StartupPath,
                                         string.Format(@"Databases\{0}.EDBC", accessDatabaseName));

            // Chooses the folder by database name. "DownloadedResources" resolves under
            // LocalEnvironmentDirectory and every other name under StartupPath. For example,
            // "Resources" becomes StartupPath\Databases\Resources.EDBC.
            switch (accessDatabaseName)
            {
                case "DownloadedResources":
                    dbFile = Path.Combine(LMSysEnvironment.LocalEnvironmentDirectory,
                                          string.Format(@"Databases\{0}.EDBC", accessDatabaseName));
                    break;

                default:
                    dbFile = Path.Combine(LMSysEnvironment.StartupPath,
                                          string.Format(@"Databases\{0}.EDBC", accessDatabaseName));
                    break;
            }

            const string dbPassword = "DB_PASSWORD_PLACEHOLDER";
            // Data Source is the full file path chosen above, and the password goes into the Jet
            // database-password property, so every caller opens its file with the same provider
            // and credentials.
            return string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Persist Security Info=True;Jet OLEDB:Database Password={1}",
                                 dbFile, dbPassword);
        }

        #region 资源

        /// <summary>
        /// 从本地资源中加载资源数据
        /// </summary>
        /// <param name="accessDatabaseName">数据库名称，不带.edbc后缀，例如，Resources</param>
        /// <param name="lastUpdateTime">最后更新时间</param>
        /// <returns>资源数据</returns>
        internal static DataTable LoadResource(string accessDatabaseName, DateTime lastUpdateTime)
        {
            // The subquery collects the ids of resources linked to any directory whose catalog
            // belongs to the model filled into {0}. A resource that sits in several directories
            // still appears once, because it is matched by IN rather than by a join.
            const string SQLSTRING = @"SELECT R.[_ID], R.[_NAME], R.[_FILESIZE], R.[_FILEEXT], R.[_ISBN], R.[_INTRO], R.[_IMAGEPATH], R.[_SCHOOLID], R.[_TEACHERID],R.[_GRADEID], R.[_SUBJECTID],R.[_PUBLISHERID], R.[_CONTENTUPDATE], R.[_EDITION], R.[_HASLECTURE], R.[_ADDTIME], R.[_UPDATETIME], R.[_FORMAT]
                                                 FROM TB_RESOURCES R 
                                                 WHERE R.[_ID] IN(SELECT DR.[_RESOURCEID] 
                                                                  FROM TB_DIRECTORYRESOURCES DR, TB_DIRECTORYHIERARCHY DH, TB_CATALOGS C, TB_MODULES M
                                                                  WHERE  DR.[_DIRECTORYID]=DH.[_ID]
                                                                  AND DH.[_CATALOGID]=C.[_ID]
                                                                  AND C.[_MODULESID]= M.[_ID] 
                                                                  AND C.[_MODELID]={0})";
            string sql = string.Format(SQLSTRING, LMSysEnvironment.CurrentModelID);
            if (lastUpdateTime != DateTime.MinValue) // 有更新时间，但更新时间之后没有数据时，返回没有数据的DataTable对象
            {
                // Appended after the subquery's closing parenthesis, so the filter applies to the
                // outer TB_RESOURCES row. The {0:G} round trip drops fractional seconds. The #
                // delimiters make it a Jet date literal, formatted with the current culture's
                // default date pattern.
                sql += string.Format(" AND R.[_UPDATETIME] > #{0}#",
                                     DateTime.Parse(string.Format("{0:G}", lastUpdateTime)));
            }

            DataTable dataTable = AccessSqlHelper.Query(GetAccessDatabaseConnectionString(accessDatabaseName), sql);
            return dataTable;
        }

        /// <summary>
        /// 从本地资源中加载目录数据
        /// </summary>
        /// <param name="accessDatabaseName">数据库名称，不带.edbc后缀，例如，Resources</param>
        /// <param name="lastUpdateTime">最后更新时间</param>
        /// <returns>目录数据</returns>
        internal static DataTable LoadCatalog(string accessDatabaseName, DateTime lastUpdateTime)
        {
            // Chains modules to catalogs to directory levels to directory-resource links, so each
            // row is one placement of a resource in a directory. The two _SN columns are aliased
            // to _MODULESN and _LEVELSN so that they do not collide in the result.
            const string SQLSTRING = @"SELECT M.[_ID] AS [_MODULESID], C.[_ID] AS [_CATALOGID], DH.[_DIRECTORY2], DH.[_DIRECTORY3], DH.[_DIRECTORY4], DH.[_DIRECTORY5], DH.[_DIRECTORY6], DH.[_DIRECTORY7], DH.[_DIRECTORY8], DH.[_DIRECTORY9], DH.[_DIRECTORY10], DH.[_DIRECTORY11], DH.[_DIRECTORY12], DH.[_DIRECTORY13],
                                                        C.[_ALIAS], C.[_GRADEGROUP], C.[_SN] AS [_MODULESN], DH.[_SN] AS [_LEVELSN], DR.[_DIRECTORYSN], DR.[_RESOURCESN], DR.[_RESOURCEID], DR.[_GRADEID], DR.[_SUBJECTID], DR.[_PUBLISHERID], DR.[_TEACHERID], DR.[_UPDATETIME], DR.[_FORMAT], DH.[_SORTEDNUM]
                                                 FROM TB_MODULES M, TB_CATALOGS C, TB_DIRECTORYHIERARCHY DH, TB_DIRECTORYRESOURCES DR
                                                 WHERE M.[_ID]=C.[_MODULESID] 
                                                 AND C.[_MODELID]={0}
                                                 AND C.[_ID]=DH.[_CATALOGID]
                                                 AND DH.[_ID]=DR.[_DIRECTORYID]";
            string sql = string.Format(SQLSTRING, LMSysEnvironment.CurrentModelID);
            if (lastUpdateTime != DateTime.MinValue) // 有更新时间，但更新时间之后没有数据时，返回没有数据的DataTable对象
            {
                sql += string.Format(" AND DR.[_UPDATETIME] > #{0}#",
                                     DateTime.Parse(string.Format("{0:G}", lastUpdateTime)));
            }
            // Added after the optional date filter because ORDER BY must end the statement. Rows
            // come back grouped by catalog order, then directory sort number, then resource order
            // within a directory.
            sql += " ORDER BY C.[_SN], DH.[_SORTEDNUM], DR.[_RESOURCESN]";

            DataTable dataTable = AccessSqlHelper.Query(GetAccessDatabaseConnectionString(accessDatabaseName), sql);
            return dataTable;
        }

        /// <summary>
        /// 从本地资源中加载模块名称数据
        /// </summary>
        /// <param name="accessDatabaseName">数据库名称，不带.edbc后缀，例如，Resources</param>
        /// <param name="lastUpdateTime">最后更新时间</param>
        /// <returns>模块名称数据</returns>
        internal static DataTable LoadModuleName(string accessDatabaseName, DateTime lastUpdateTime)
        {
            // Not limited to the current model. Every module row is returned, or only those
            // changed after lastUpdateTime.
            string sql = "SELECT [_ID], [_NAME], [_UPDATETIME] FROM TB_MODULES";
            if (lastUpdateTime != DateTime.MinValue)
            {
                // Uses WHERE rather than AND because the base statement has no condition yet. The
                // date is trimmed to whole seconds in the same way as in the other loaders.
                sql += string.Format(" WHERE [_UPDATETIME] > #{0}#", DateTime.Parse(string.Format("{0:G}", lastUpdateTime)));
            }

            DataTable dataTable = AccessSqlHelper.Query(GetAccessDatabaseConnectionString(accessDatabaseName), sql);
            return dataTable;
        }

        /// <summary>
        /// 从本地资源中加载目录名称数据
        /// </summary>
        /// <param name="accessDatabaseName">数据库名称，不带.edbc后缀，例如，Resources</param>
        /// <param name="lastUpdateTime">最后更新时间</param>
        /// <returns>目录名称数据</returns>
        internal static DataTable LoadDirectoryName(string accessDatabaseName, DateTime lastUpdateTime)
        {
            // _SN is aliased to _LEVELSN, the same name LoadCatalog gives DH._SN, so rows from
            // both queries can be matched on that column.
            string sql = "SELECT [_ID], [_NAME], [_SN] AS [_LEVELSN], [_UPDATETIME] FROM TB_DIRECTORYHIERARCHY";
            if (lastUpdateTime != DateTime.MinValue)
            {
                sql += string.Format(" WHERE [_UPDATETIME] > #{0}#", DateTime.Parse(string.Format("{0:G}", lastUpdateTime)));
            }

            DataTable dataTable = AccessSqlHelper.Query(GetAccessDatabaseConnectionString(accessDatabaseName), sql);
            return dataTable;
        }

        #endregion

        #region 基础数据

        /// <summary>
        /// 从本地资源中加载学段、学科、出版社名称数据
        /// </summary>
        /// <param name="accessDatabaseName">数据库名称，不带.edbc后缀，例如，Basics</param>
        /// <param name="lastUpdateTime">最后更新时间</param>
        /// <returns>学段、学科、出版社名称数据</returns>
        internal static DataSet LoadGSPST(string accessDatabaseName, DateTime lastUpdateTime)
        {
            // Maps a key ("Grade", "Subject", "Publisher", "School", "Teacher") to one query. Both
            // branches add the same five keys, and the whole set runs in a single Querys call.
            Dictionary<string, string> SQLStrings = new Dictionary<string, string>();

            string sql = string.Empty;
            // A MinValue time loads every row of the five tables. Any other value switches to
            // incremental mode, where the passed time itself is not used in the SQL.
            if (lastUpdateTime == DateTime.MinValue) // 从本地资源库加载数据
            {
                sql = @"SELECT [_ID], [_NAME], [_GRADEGROUP], [_SN], [_UPDATETIME]
                                   FROM TB_GRADES";
                SQLStrings.Add("Grade", sql);

                sql = @"SELECT  [_ID], [_NAME], [_SN], [_UPDATETIME] 
                                FROM    TB_SUBJECTS";
                SQLStrings.Add("Subject", sql);

                sql = @"SELECT  [_ID], [_NAME], [_SN], [_UPDATETIME]
                                FROM    TB_PUBLISHERS";
                SQLStrings.Add("Publisher", sql);

                sql = @"SELECT  [_ID], [_NAME], [_UPDATETIME]
                                FROM    TB_SCHOOLS";
                SQLStrings.Add("School", sql);

                sql = @"SELECT [_ID], [_NAME], [_UPDATETIME]
                                   FROM TB_TEACHERS";
                SQLStrings.Add("Teacher", sql);
            }
            else
            {
                // In incremental mode each table's cutoff is the newest _UPDATETIME already held
                // in its own LocalCache table, so each of the five tables can have a different
                // cutoff. Compute returns DBNull for an empty cache, and Convert.ToDateTime
                // rejects DBNull, so this branch expects every cache to be loaded first.
                lastUpdateTime = Convert.ToDateTime(LocalCache.GradeCache.Compute("MAX(_UPDATETIME)", string.Empty));
                sql = string.Format(@"SELECT   [_ID], [_NAME], [_GRADEGROUP], [_SN], [_UPDATETIME]
                                              FROM     TB_GRADES
                                              WHERE    [_Updatetime] > #{0}#", DateTime.Parse(string.Format("{0:G}", lastUpdateTime)));
                SQLStrings.Add("Grade", sql);

                lastUpdateTime = Convert.ToDateTime(LocalCache.SubjectCache.Compute("MAX(_UPDATETIME)", string.Empty));
                sql = string.Format(@"SELECT  [_ID], [_NAME], [_SN], [_UPDATETIME] 
                                              FROM    TB_SUBJECTS
                                              WHERE   [_Updatetime] > #{0}#", DateTime.Parse(string.Format("{0:G}", lastUpdateTime)));
                SQLStrings.Add("Subject", sql);

                lastUpdateTime = Convert.ToDateTime(LocalCache.PublisherCache.Compute("MAX(_UPDATETIME)", string.Empty));
                sql = string.Format(@"SELECT  [_ID], [_NAME], [_SN], [_UPDATETIME] 
                                              FROM    TB_PUBLISHERS
                                              WHERE   [_Updatetime] > #{0}#", DateTime.Parse(string.Format("{0:G}", lastUpdateTime)));
                SQLStrings.Add("Publisher", sql);

                lastUpdateTime = Convert.ToDateTime(LocalCache.SchoolCache.Compute("MAX(_UPDATETIME)", string.Empty));
                sql = string.Format(@"SELECT  [_ID], [_NAME], [_UPDATETIME]
                                              FROM    TB_SCHOOLS
                                              WHERE   [_Updatetime] > #{0}#", DateTime.Parse(string.Format("{0:G}", lastUpdateTime)));
                SQLStrings.Add("School", sql);

                lastUpdateTime = Convert.ToDateTime(LocalCache.TeacherCache.Compute("MAX(_UPDATETIME)", string.Empty));
                sql = string.Format(@"SELECT [_ID], [_NAME], [_UPDATETIME]
                                              FROM TB_TEACHERS
                                              WHERE [_Updatetime] > #{0}#", DateTime.Parse(string.Format("{0:G}", lastUpdateTime)));
                SQLStrings.Add("Teacher", sql);
            }

            // All five statements go to the same database file named by accessDatabaseName.
            return AccessSqlHelper.Querys(GetAccessDatabaseConnectionString(accessDatabaseName), SQLStrings);
        }

        #endregion

        #region 资源交换
        /// <summary>
        /// 根据资源标识查询下载信息
        /// </summary>
        public static string[] QueryDownloadInfo(object resourcesId)
        {
            // The id is converted to Int32 and its sign dropped, so -42 and 42 both look up row
            // 42. A value that cannot be converted to Int32 throws before any query runs. The
            // address data is read from the "Basics" database, not from Resources.
            string sql = string.Format(@"SELECT [_URI], [_MD5] FROM  TB_RESOURCESADDR WHERE [_ID]={0}", Math.Abs(Convert.ToInt32(resourcesId)));
            DataTable dtInfo = AccessSqlHelper.Query(GetAccessDatabaseConnectionString("Basics"), sql);
            // Returns a two-element array of URI then MD5, with NULL columns turned into empty
            // strings. Returns null when there is no matching row.
            if (dtInfo != null && dtInfo.Rows.Count > 0)
                return new string[] { ToString(dtInfo.Rows[0][0]), ToString(dtInfo.Rows[0][1]) };
            else
                return null;
        }
        /// <summary>
        /// Turns a database cell into text, mapping both DBNull and null to string.Empty so the
        /// array above never holds null entries.
        /// </summary>
        private static string ToString(object value)
        {
            if (value == DBNull.Value || value == null)
                return string.Empty;
            else
                return value.ToString();
        }
        #endregion

        #region 下载队列

        /// <summary>
        /// 加载下载队列数据
        /// </summary>
        /// <returns>下载队列数据</returns>
        internal static DataTable LoadDownloadResource()
        {
            // Reads the whole download queue with no filter or ordering. Callers must sort by
            // _DownloadPriority themselves if they need order.
            const string SQLSTRING = @"SELECT   [_ID], [_LocalResourcePath], [_State], [_DownloadPriority], [_Progress], [_FinishedTime], [_DataSource]
                                   FROM     TB_DownloadedResources";

            DataTable dataTable =
                AccessSqlHelper.Query(GetAccessDatabaseConnectionString("DownloadedResources"), SQLSTRING);

            return dataTable;
        }

        /// <summary>
        /// 获取最大下载序号
        /// </summary>
        /// <returns>最大下载序号</returns>
        public static ulong GetMaxDownloadPriority()
        {
            // MAX over an empty table yields NULL, which the check below turns into 0. A stored
            // negative priority would make Convert.ToUInt64 throw an OverflowException.
            const string SQLSTRING = @"SELECT   Max([_DownloadPriority])
                                   FROM     TB_DownloadedResources";

            object value =
                AccessSqlHelper.ExecuteScalar(GetAccessDatabaseConnectionString("DownloadedResources"), SQLSTRING);
            if (value == DBNull.Value || value == null)
                value = 0;

            return Convert.ToUInt64(value);
        }

        /// <summary>
        /// 获取最小下载序号
        /// </summary>
        /// <returns>最小下载序号</returns>
        public static ulong GetMinDownloadPriority()
        {
            // MIN follows the same rule: an empty queue returns 0, and a negative stored value
            // cannot convert to ulong.
            const string SQLSTRING = @"SELECT   Min([_DownloadPriority])
                                   FROM     TB_DownloadedResources";

            object value =
                AccessSqlHelper.ExecuteScalar(GetAccessDatabaseConnectionString("DownloadedResources"), SQLSTRING);
            if (value == DBNull.Value || value == null)
                value = 0;

            return Convert.ToUInt64(value);
        }
        #endregion

        #region 资源管理


        /// <summary>
        /// 获取格式信息
        /// </summary>
        public static DataTable GetScanInfo()
        {
            // Returns id, name and file name for every row of TB_RESOURCES in the "Resources"
            // database, with no model filter.
            const string SQLSTRING = @"SELECT [_ID],[_Name],[_FileName] FROM [TB_RESOURCES]";

            DataTable dt = AccessSqlHelper.Query(GetAccessDatabaseConnectionString("Resources"), SQLSTRING);

            return dt;
        }

        /// <summary>
        /// 将资源插入到插入到下载队列中
        /// </summary>
        /// <param name="dataRows">资源对象</param>
        public static void DownloadResource_Insert(List<DataRow> dataRows)
        {
            // The insert runs on a thread of its own and the caller waits for it, so the rows are
            // written when the method returns. The caller gets no result or exception from it.
            Thread thread = new Thread(() =>
            {
                // One INSERT is built per row, filling only _ID, _DownloadPriority and
                // _DataSource. Each value passes through a numeric conversion first, so a
                // non-numeric cell throws before anything is written.
                var lstSQLStrings = new List<string>();
                string sql;

                foreach (DataRow dataRow in dataRows)
                {
                    sql =
                        string.Format(
                            @"INSERT INTO TB_DownloadedResources([_ID], [_DownloadPriority], [_DataSource]) VALUES({0}, {1}, {2})",
                            Convert.ToInt64(dataRow["_ID"]), Convert.ToUInt64(dataRow["_DownloadPriority"]),
                            Convert.ToInt64(dataRow["_DataSource"]));
                    lstSQLStrings.Add(sql);
                }

                // All statements go to the helper in one call after the loop, so none are sent
                // until every row has converted.
                AccessSqlHelper.ExecuteNonQuery(GetAccessDatabaseConnectionString("DownloadedResources"), lstSQLStrings);
            });

            // As a background thread it would not keep the process alive on its own, but Join
            // below blocks the caller until the insert finishes anyway.
            thread.IsBackground = true;
            thread.Start();
            thread.Join();
        }

        /// <summary>
        /// 将资源从下载队列中删除
        /// </summary>
        /// <param name="resourceIDs">资源标识</param>
        public static void DownloadResource_Delete(string resourceIDs)
        {
            // Each comma-separated part is trimmed and parsed as a long, and parts that do not
            // parse are dropped. For example, "5, x,7" becomes "5,7", so only digits reach the SQL
            // text.
            List<string> ids = new List<string>();
            foreach (string part in resourceIDs.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id))
                    ids.Add(id.ToString());
            }
            // If no part parsed, no statement is sent and the queue is left unchanged.
            if (ids.Count == 0)
                return;
            string safeIDs = string.Join(",", ids.ToArray());

            string sql = string.Empty;
            // The choice rests on the raw input containing a comma, not on how many ids survived
            // parsing. For example, "5,x" yields IN (5), which is still valid SQL.
            if (resourceIDs.Contains(","))
            {
                sql = string.Format("DELETE FROM TB_DownloadedResources WHERE [_ID] in ({0})", safeIDs);
            }
            else
            {
                sql = string.Format("DELETE FROM TB_DownloadedResources WHERE [_ID] = {0}", safeIDs);
            }

            AccessSqlHelper.ExecuteNonQuery(GetAccessDatabaseConnectionString("DownloadedResources"), sql);
        }

        /// <summary>
        /// 更新下载队列中的资源
        /// </summary>
        /// <param name="updateField">字段</param>
        /// <param name="values">资源</param>
        public static int DownloadResource_Update(int updateField, Dictionary<long, object> values)
        {
            // updateField picks the column to set: 1 sets the local path, 2 the state, 3 the
            // priority and 4 the progress. 5 marks an item finished by setting its state, a
            // progress of 1 and the current time. Each dictionary key is a resource _ID and its
            // value is the new setting.
            lock (obj)
            {
                if (updateField == 1)
                {
                    List<string> lstSQLStrings = new List<string>();
                    string sql = string.Empty;
                    foreach (long key in values.Keys)
                    {
                        sql =
                           string.Format(
                               @"UPDATE TB_DownloadedResources SET [_LocalResourcePath] = '{0}' WHERE [_ID] = {1}",
                               values[key].ToString().Replace("'", "''"), key);
                        lstSQLStrings.Add(sql);
                    }
                    return AccessSqlHelper.ExecuteNonQuery(GetAccessDatabaseConnectionString("DownloadedResources"), lstSQLStrings);
                }
                else if (updateField == 2)
                {
                    List<string> lstSQLStrings = new List<string>();
                    string sql = string.Empty;
                    foreach (long key in values.Keys)
                    {
                        sql =
                           string.Format(
                               @"UPDATE TB_DownloadedResources SET [_State]= {0} WHERE [_ID] = {1}",
                               values[key], key);
                        lstSQLStrings.Add(sql);
                    }
                    return AccessSqlHelper.ExecuteNonQuery(GetAccessDatabaseConnectionString("DownloadedResources"), lstSQLStrings);
                }
                else if (updateField == 3)
                {
                    List<string> lstSQLStrings = new List<string>();
                    string sql = string.Empty;
                    foreach (long key in values.Keys)
                    {
                        sql =
                           string.Format(
                               @"UPDATE TB_DownloadedResources SET [_DownloadPriority]= {0} WHERE [_ID] = {1}",
                               values[key], key);
                        lstSQLStrings.Add(sql);
                    }
                    return AccessSqlHelper.ExecuteNonQuery(GetAccessDatabaseConnectionString("DownloadedResources"), lstSQLStrings);
                }
                else if (updateField == 4)
                {
                    List<string> lstSQLStrings = new List<string>();
                    string sql = string.Empty;
                    foreach (long key in values.Keys)
                    {
                        sql =
                           string.Format(
                               @"UPDATE TB_DownloadedResources SET [_Progress]= {0} WHERE [_ID] = {1}",
                               values[key], key);
                        lstSQLStrings.Add(sql);
                    }
                    return AccessSqlHelper.ExecuteNonQuery(GetAccessDatabaseConnectionString("DownloadedResources"), lstSQLStrings);
                }
                else if (updateField == 5)
                {
                    List<string> lstSQLStrings = new List<string>();
                    string sql = string.Empty;
                    foreach (long key in values.Keys)
                    {
                        sql =
                           string.Format(
                               @"UPDATE TB_DownloadedResources SET [_State] = {0}, [_Progress] = {1}, [_FinishedTime] = #{2}# WHERE [_ID] = {3}",
                               values[key], 1,
                               DateTime.Parse(string.Format("{0:G}", DateTime.Now)),
                               key);
                        lstSQLStrings.Add(sql);
                    }
                    return AccessSqlHelper.ExecuteNonQuery(GetAccessDatabaseConnectionString("DownloadedResources"), lstSQLStrings);
                }

                // Any other updateField passes an empty statement list and returns whatever count
                // the helper reports for it.
                return AccessSqlHelper.ExecuteNonQuery(GetAccessDatabaseConnectionString("DownloadedResources"), new List<string>());
            }
        }
        /// <summary>
        /// 获取目录对应的学段、学科、版本
        /// </summary>
        public static DataTable GetDirectoryTable(long resourceID)
        {
            // Uses the same join chain as LoadCatalog, limited to the current model and one
            // resource, with only the first three directory levels. A resource placed in several
            // directories returns one row per placement.
            const string SQLSTRING =
                 @"SELECT M.[_ID] AS [_MODULESID], C.[_ID] AS [_CATALOGID], DH.[_DIRECTORY2], DH.[_DIRECTORY3], DH.[_DIRECTORY4]
                                                 FROM TB_MODULES M, TB_CATALOGS C, TB_DIRECTORYHIERARCHY DH, TB_DIRECTORYRESOURCES DR
                                                 WHERE M.[_ID]=C.[_MODULESID] 
                                                 AND C.[_MODELID]={0}
                                                 AND C.[_ID]=DH.[_CATALOGID]
                                                 AND DH.[_ID]=DR.[_DIRECTORYID] AND DR.[_RESOURCEID]={1}";
            string sql = string.Format(SQLSTRING, LMSysEnvironment.CurrentModelID, resourceID);

            DataTable table = AccessSqlHelper.Query(GetAccessDatabaseConnectionString("Resources"), sql);

            return table;
        }

        /// <summary>
        /// 查询资源的存储路径
        /// </summary>
        public static string GetResourceRelativePath(long resourceID, int modelID, int versionManagement)
        {
            // Reads the storage-path entry for the resource from the separate "ResourcesPath"
            // database. A missing row or an empty value returns an empty string.
            string sql = string.Format("SELECT [_MODELSPATH] FROM TB_STORAGEPATHS WHERE [_ID] = {0} ", resourceID);
            string modelsPath = Convert.ToString(AccessSqlHelper.ExecuteScalar(GetAccessDatabaseConnectionString("ResourcesPath"), sql));
            if(string.IsNullOrEmpty(modelsPath))
            {
                return string.Empty;
            }
            // _MODELSPATH holds '*'-separated entries of the form <modelID>pathID. For example,
            // "<1>10*<2>20" with modelID 2 selects "20", which is then looked up by id below.
            string[] modelPathArray = modelsPath.Split(new char[] {'*'});
            string modelPath = string.Empty;
            foreach (string element in modelPathArray)
            {
                // The closing '>' in the prefix keeps model 2 from matching an entry for model 21.
                // The first matching entry wins.
                if(element.StartsWith(string.Format("<{0}>",modelID)))
                {
                    // Takes everything after the last '>' in the entry as the path id text.
                    modelPath = element.Substring(element.LastIndexOf(">") + 1);
                    break;
                }
            }
            if(string.IsNullOrEmpty(modelPath))
            {
                return string.Empty;
            }
            long modelPathID;
            // A path id that is not a whole number returns an empty string instead of running the
            // second query.
            if (!long.TryParse(modelPath.Trim(), out modelPathID))
            {
                return string.Empty;
            }
            sql = string.Format("SELECT [_NAME] FROM TB_STORAGEPATHNAMES WHERE [_ID] = {0} ", modelPathID);
            // Convert.ToString maps a missing row's null, or DBNull, to an empty string, so
            // callers get either the stored name or "".
            return Convert.ToString(AccessSqlHelper.ExecuteScalar(GetAccessDatabaseConnectionString("ResourcesPath"), sql));
        }


        /// <summary>
        /// 查询全部格式
        /// </summary>
        public static DataTable GetFormat()
        {
            // Lists each distinct non-null _FORMAT across all resources, with no model filter.
            string sql = "SELECT DISTINCT [_FORMAT] FROM TB_RESOURCES WHERE  [_FORMAT] IS NOT NULL";

            DataTable dt = AccessSqlHelper.Query(GetAccessDatabaseConnectionString("Resources"), sql);

            return dt;
        }
        #endregion
    }
}
