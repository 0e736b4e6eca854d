/*
 * Process-wide static cache of DataTables loaded through AccessDataProvider, plus the currently
 * selected IDs and lookup dictionaries exposed to callers. Each Load method fills a main table by
 * passing DateTime.MinValue. WebUpdate then runs the UpdateLoad methods, which pass a later time
 * and store their results in the update tables, merges those into the main tables by primary key,
 * and resets the update tables to null. The UpdateLoad methods read the main tables, so the
 * matching Load must have run first. All state is static and shared by every caller.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using GARSAVO.LM.LocalDataProviders.Caches.DataStructures;
using GARSAVO.LM.LocalDataProviders.Access;
using GARSAVO.LM.SysEnvironments.LMSys;

namespace GARSAVO.LM.LocalDataProviders.Caches
{
    public static class LocalCache
    {
        //本地缓存
        
        static string subjectSort = "奥英,奥数,奥语,科学,理综,文综,地理,历史,政治,生物,化学,物理,英语,理数,文数,数学,语文";
        /// <summary>
        /// Shared by all the UpdateLoad methods. Each one overwrites it with its own table's newest
        /// _UPDATETIME just before querying, so the value left behind belongs to whichever method
        /// ran last.
        /// </summary>
        static DateTime lastUpdateTime = DateTime.MinValue;
        /// <summary>
        /// The only cache that starts as an empty table rather than null. LoadResource sets it to
        /// null before reloading, so a failed load leaves it null.
        /// </summary>
        static DataTable resourceCache = new DataTable();
        /// <summary>
        /// Stays null until LoadDownloadResource runs. LoadResource empties its rows after merging
        /// them into resourceCache.
        /// </summary>
        static DataTable downloadResourceCache = null;
        static DataTable catalogCache = null;
        static DataTable moduleNameCache = null;
        static DataTable directoryNameCache = null;
        static DataTable gradeCache = null;
        static DataTable subjectCache = null;
        static DataTable publisherCache = null;
        static DataTable schoolCache = null;
        static DataTable teacherCache = null;

        //Web更新缓存
        static DataTable updateResourceCache = null;
        /// <summary>
        /// Pending incremental results. A non-null table means rows were fetched but not yet
        /// merged. The UpdateLoad methods return early while it is set, and WebUpdate sets it back
        /// to null after merging.
        /// </summary>
        static DataTable updateCatalogCache = null;
        static DataTable updateModuleNameCache = null;
        static DataTable updateDirectoryNameCache = null;
        static DataTable updateGradeCache = null;
        static DataTable updateSubjectCache = null;
        static DataTable updatePublisherCache = null;
        static DataTable updateSchoolCache = null;
        static DataTable updateTeacherCache = null;


        /// <summary>
        /// Filled only by LoadCurrentMCGSPT, with the distinct combinations of the catalog columns
        /// it lists.
        /// </summary>
        static DataTable currentMCGSPTDataTable = null;//当前查询资源的的专业系グ学科专题科目版本表

        /// <summary>
        /// The current IDs start at -1. The properties below get and set them without any checks.
        /// </summary>
        static int currentModuleID = -1;
        static int currentCatalogID = -1;
        static int currentDirectory2ID = -1;
        static int currentDirectory3ID = -1;
        static string currentSubjectIDS = string.Empty;
        static int currentOtherCatalogID = -1;
        static int currentPublisherID = -1;
        public static int AutojumpCatalogID = -1;

        /// <summary>
        /// 当前模块ID
        /// </summary>
        public static int CurrentModuleID 
        {
            get
            {
                return currentModuleID;
            }
            set
            {
                currentModuleID = value;
            }
        }
        /// <summary>
        /// 当前目录ID
        /// </summary>
        public static int CurrentCatalogID
        {
            get 
            {
                return currentCatalogID;
            }
            set
            {
                currentCatalogID = value;
            }
        }
        /// <summary>
        /// 下载管理资源缓存
        /// </summary>
        public static DataTable DownloadResourceCache
        {
            // After LoadResource has run, this table still exists but has no rows, because its
            // rows were merged into ResourceCache and then cleared.
            get
            {
                return downloadResourceCache;
            }
        }
        /// <summary>
        /// 当前2级目录ID
        /// </summary>
        public static int CurrentDirectory2ID
        {
            get
            {
                return currentDirectory2ID;
            }
            set 
            {
                currentDirectory2ID = value;
            }
        }
        /// <summary>
        /// 当前3级目录ID
        /// </summary>
        public static int CurrentDirectory3ID
        {
            get
            {
                return currentDirectory3ID;
            }
            set
            {
                currentDirectory3ID = value;
            }
        }
        /// <summary>
        /// 当前学科IDS
        /// </summary>
        public static string CurrentSubjectIDS
        {
            get
            {
                return currentSubjectIDS;
            }
            set
            {
                currentSubjectIDS = value;
            }
        }
        /// <summary>
        /// 当前专题目录ID
        /// </summary>
        public static int CurrentOtherCatalogID
        {
            get
            {
                return currentOtherCatalogID;
            }
            set
            {
                currentOtherCatalogID = value;
            }
        }
        /// <summary>
        /// 当前版本ID
        /// </summary>
        public static int CurrentPublisherID
        {
            get
            {
                return currentPublisherID;
            }
            set
            {
                currentPublisherID = value;
            }
        }
        static DataSet currentDataSet = null;//当前查询资源DataSet 

        /// <summary>
        ///  当前查询资源DataSet 
        /// </summary>
        public static DataSet CurrentDataSet
        {
            get
            {
                return currentDataSet;
            }
            set
            {
                currentDataSet = value;
            }
        }

        //年级字典，Key为专业序列
        static Dictionary<string, List<Grade>> gradeDictionary = new Dictionary<string, List<Grade>>();
        /// <summary>
        /// 年级字典，Key为专业序列
        /// </summary>
        public static Dictionary<string, List<Grade>> GradeDictionary
        {
            // The dictionaries are created empty here and returned by reference. Callers fill and
            // change them directly, and WebUpdate does not rebuild them.
            get
            {
                return gradeDictionary;
            }
        }

        //模块字典，Key为模块ID
        static Dictionary<int, Module> moduleDictionary = new Dictionary<int, Module>();
        /// <summary>
        /// 模块字典，Key为模块ID
        /// </summary>
        public static Dictionary<int, Module> ModuleDictionary
        {
            get
            {
                return moduleDictionary;
            }
        }

        //目录字典，Key为目录ID
        static Dictionary<int, Catalog> catalogDictionary = new Dictionary<int, Catalog>();
        /// <summary>
        /// 目录字典，Key为目录ID
        /// </summary>
        public static Dictionary<int, Catalog> CatalogDictionary
        {
            get
            {
                return catalogDictionary;
            }
        }

        //二级目录字典，Key为二级目录ID
        static Dictionary<int, Directory2> directory2Dictionary = new Dictionary<int, Directory2>();
        /// <summary>
        /// 二级目录字典，Key为二级目录ID
        /// </summary>
        public static Dictionary<int, Directory2> Directory2Dictionary
        {
            get
            {
                return directory2Dictionary;
            }
        }

        //三级目录字典，Key为三级目录ID
        static Dictionary<int, Directory3> directory3Dictionary = new Dictionary<int, Directory3>();
        /// <summary>
        /// 三级目录字典，Key为三级目录ID
        /// </summary>
        public static Dictionary<int, Directory3> Directory3Dictionary
        {
            get
            {
                return directory3Dictionary;
            }
        }

        //学科字典，Key为学科IDS
        static SortedDictionary<string, Subject> subjectDictionary = new SortedDictionary<string, Subject>(new ReverseComparer<String>(subjectSort));
        /// <summary>
        /// 学科字典，Key为学科IDS
        /// </summary>
        public static SortedDictionary<string, Subject> SubjectDictionary
        {
            // Keys are ordered by ReverseComparer over subjectSort, so a key that appears later in
            // that list comes first; for example, 语文 sorts before 数学, which sorts before 奥英. A key
            // not in the list gets index -1 and sorts last. Two such keys compare equal, so the
            // dictionary treats them as the same key.
            get
            {
                return subjectDictionary;
            }
        }

        //专题目录字典，Key为专题目录ID
        static Dictionary<int, OtherCatalog> otherCatalogDictionary = new Dictionary<int, OtherCatalog>();
        /// <summary>
        /// 专题目录字典，Key为专题目录ID
        /// </summary>
        public static Dictionary<int, OtherCatalog> OtherCatalogDictionary
        {
            get
            {
                return otherCatalogDictionary;
            }
        }

        //版本目录字典，Key为版本ID
        static Dictionary<int, Publisher> publisherDictionary = new Dictionary<int, Publisher>();
        /// <summary>
        /// 版本目录字典，Key为版本ID
        /// </summary>
        public static Dictionary<int, Publisher> PublisherDictionary
        {
            get
            {
                return publisherDictionary;
            }
        }

        //老师目录字典，Key为老师ID
        static Dictionary<string, string> teacherDictionary = new Dictionary<string, string>();
        /// <summary>
        /// 老师目录字典，Key为老师ID
        /// </summary>
        public static Dictionary<string, string> TeacherDictionary
        {
            get
            {
                return teacherDictionary;
            }
        }
       

        /// <summary>
        /// 当前资源表
        /// </summary>
        public static DataTable ResourceCache
        {
            // Returns the current table object. LoadResource replaces the object, so a reference
            // taken before a reload still points at the old table.
            get
            {
                return resourceCache;
            }
        }

        /// <summary>
        /// 资源目录缓存
        /// </summary>
        public static DataTable CatalogCache
        {
            get
            {
                return catalogCache;
            }
        }
        /// <summary>
        /// 模块名缓存
        /// </summary>
        public static DataTable ModuleNameCache
        {
            get
            {
                return moduleNameCache;
            }
        }
        /// <summary>
        /// 目录名缓存
        /// </summary>
        public static DataTable DirectoryNameCache
        {
            get
            {
                return directoryNameCache;
            }
        }
        /// <summary>
        /// 年级缓存
        /// </summary>
        public static DataTable GradeCache
        {
            get
            {
                return gradeCache;
            }
        }

        /// <summary>
        /// 学科缓存
        /// </summary>
        public static DataTable SubjectCache
        {
            get
            {
                return subjectCache;
            }
        }

        /// <summary>
        /// 版本缓存
        /// </summary>
        public static DataTable PublisherCache
        {
            get
            {
                return publisherCache;
            }
        }
        /// <summary>
        /// 学校缓存
        /// </summary>
        public static DataTable SchoolCache
        {
            get
            {
                return schoolCache;
            }
        }
        /// <summary>
        /// 老师缓存
        /// </summary>
        public static DataTable TeacherCache
        {
            get
            {
                return teacherCache;
            }
        }

        /// <summary>
        /// 当前查询资源的的专业系グ学科专题科目版本表
        /// </summary>
        public static DataTable CurrentMCGSPTDataTable
        {
            get
            {
                return currentMCGSPTDataTable;
            }
        }

        /// <summary>
        /// 载入本地资源表
        /// </summary>
        /// <param name="accessDatabaseName">本地资源库名</param>
        /// <returns></returns>
        public static bool LoadResource(string accessDatabaseName)
        {
            // Cleared first so that a failed load leaves null rather than the previous data.
            resourceCache = null;
            try
            {
                resourceCache = AccessDataProvider.LoadResource(accessDatabaseName, DateTime.MinValue);
                // A primary key on _ID lets the Merge below match download rows to resource rows
                // by ID instead of appending them.
                resourceCache.PrimaryKey = new DataColumn[] { resourceCache.Columns["_ID"] };
                //增加自定义状态列
                resourceCache.Columns.Add("_Check", typeof(string));
                // These columns start empty for resource rows. The merge fills them only for rows
                // whose download data has columns of the same name.
                resourceCache.Columns.Add("_StateMessage", typeof(string));
                resourceCache.Columns.Add("_DownloadSpeed", typeof(Double));
                resourceCache.Columns.Add("_MachinePath", typeof(string));
                // Its bool result is not checked. A failure leaves downloadResourceCache
                // unchanged, and on a first call that is null, which makes Merge throw into the
                // catch below.
                LoadDownloadResource();
                // With preserveChanges false, values from a download row overwrite the resource
                // row with the same _ID. A download row whose _ID is not already there is appended
                // as a new row.
                resourceCache.Merge(downloadResourceCache, false);
                //清除脏资源
                DataView dv = resourceCache.DefaultView;
                // Keeps only rows that have a name, which drops appended download rows that
                // brought no _NAME value.
                dv.RowFilter = "_NAME IS NOT NULL";
                resourceCache = dv.ToTable();
                // DataView.ToTable builds a new table without a primary key, so the key is set
                // again for later Merge and Find calls.
                resourceCache.PrimaryKey = new DataColumn[] { resourceCache.Columns["_ID"] };
                // Its rows now live in resourceCache; clearing leaves DownloadResourceCache as an
                // empty table with the same columns.
                downloadResourceCache.Clear();
                return true;
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 增量载入本地资源表
        /// </summary>
        /// <param name="accessDatabaseName">本地资源库名</param>
        /// <returns></returns>
        static bool UpdateLoadResource(string accessDatabaseName)
        {
            // A fetch that has not been merged yet is kept and not fetched again.
            if (updateResourceCache != null)
            {
                return true;
            }
            try
            {
                // On an empty table Compute returns DBNull, and Convert.ToDateTime throws on it,
                // so the method logs and returns false. A null resourceCache fails the same way.
                // In both cases WebUpdate merges nothing.
                lastUpdateTime = Convert.ToDateTime(resourceCache.Compute("MAX(_UPDATETIME)", string.Empty));
                updateResourceCache = AccessDataProvider.LoadResource(accessDatabaseName, lastUpdateTime);//永远是最后的时间

                // Keyed on _ID like resourceCache, so WebUpdate's Merge replaces rows that have
                // the same ID.
                updateResourceCache.PrimaryKey = new DataColumn[] { updateResourceCache.Columns["_ID"] };
                return true;
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 载入本地资源目录表
        /// </summary>
        /// <param name="accessDatabaseName">本地资源库名</param>
        /// <returns></returns>
        public static bool LoadCatalog(string accessDatabaseName)
        {
            // Unlike the guarded loaders below, this reloads on every call and drops the previous
            // table first.
            catalogCache = null;
            try
            {
                catalogCache = AccessDataProvider.LoadCatalog(accessDatabaseName, DateTime.MinValue);
                return true;
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 增量载入本地资源目录表
        /// </summary>
        /// <param name="accessDatabaseName">本地资源库名</param>
        /// <returns></returns>
        public static bool UpdateLoadCatalog(string accessDatabaseName)
        {
            if (updateCatalogCache != null)
            {
                return true;
            }
            try
            {
                lastUpdateTime = Convert.ToDateTime(catalogCache.Compute("MAX(_UPDATETIME)", string.Empty));
                // No primary key is set on this table or on catalogCache in this class. Merge
                // matches rows by key only when both tables have one.
                updateCatalogCache = AccessDataProvider.LoadCatalog(accessDatabaseName, lastUpdateTime);
                return true;
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 载入模块名（目录表第一级）
        /// </summary>
        /// <param name="accessDatabaseName">本地资源库名</param>
        /// <returns></returns>
        public static bool LoadModuleName(string accessDatabaseName)
        {
            // Once the table is loaded, later calls return true without querying again, so only
            // WebUpdate brings newer rows in.
            if (moduleNameCache != null)
            {
                return true;
            }
            try
            {
                moduleNameCache = AccessDataProvider.LoadModuleName(accessDatabaseName, DateTime.MinValue);
                // The key is whatever column comes first in the provider's result. The update
                // table is keyed the same way, so Merge matches rows correctly only if both tables
                // share that first column.
                moduleNameCache.PrimaryKey = new DataColumn[] { moduleNameCache.Columns[0] };
                return true;
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 增量载入模块名（目录表第一级）
        /// </summary>
        /// <param name="accessDatabaseName">本地资源库名</param>
        /// <returns></returns>
        public static bool UpdateLoadModuleName(string accessDatabaseName)
        {
            if (updateModuleNameCache != null)
            {
                return true;
            }
            try
            {
                lastUpdateTime = Convert.ToDateTime(moduleNameCache.Compute("MAX(_UPDATETIME)", string.Empty));
                updateModuleNameCache = AccessDataProvider.LoadModuleName(accessDatabaseName, lastUpdateTime);
                updateModuleNameCache.PrimaryKey = new DataColumn[] { updateModuleNameCache.Columns[0] };
                return true;
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 载入目录名（目录表第二级，第三级）
        /// </summary>
        /// <param name="accessDatabaseName">本地资源库名</param>
        /// <returns></returns>
        public static bool LoadDirectoryName(string accessDatabaseName)
        {
            if (directoryNameCache != null)
            {
                return true;
            }
            try
            {
                directoryNameCache = AccessDataProvider.LoadDirectoryName(accessDatabaseName, DateTime.MinValue);
                // Keyed on the first column, while updateDirectoryNameCache is keyed on _ID by
                // name.
                directoryNameCache.PrimaryKey = new DataColumn[] { directoryNameCache.Columns[0] };
                return true;
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 增量载入目录名（目录表第二级，第三级）
        /// </summary>
        /// <param name="accessDatabaseName">本地资源库名</param>
        /// <returns></returns>
        static bool UpdateLoadDirectoryName(string accessDatabaseName)
        {
            if (updateDirectoryNameCache != null)
            {
                return true;
            }
            try
            {
                lastUpdateTime = Convert.ToDateTime(directoryNameCache.Compute("MAX(_UPDATETIME)", string.Empty));
                updateDirectoryNameCache = AccessDataProvider.LoadDirectoryName(accessDatabaseName, lastUpdateTime);
                updateDirectoryNameCache.PrimaryKey = new DataColumn[] { updateDirectoryNameCache.Columns["_ID"] };
                return true;
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 载入专业系グ学科专题科目版本表
        /// </summary>
        /// <param name="accessDatabaseName">资源库名称</param>
        /// <returns></returns>
        public static bool LoadGSPST(string accessDatabaseName)
        {
            // One provider call fills all five tables, so a non-null gradeCache is treated as
            // proof that all of them are loaded.
            if (gradeCache != null)
            {
                return true;
            }
            try
            {
                // Tables are looked up by name. If one is missing, setting its PrimaryKey throws
                // after gradeCache is already assigned. Later calls then return true while the
                // remaining caches are still null.
                DataSet dataSet = AccessDataProvider.LoadGSPST(accessDatabaseName, DateTime.MinValue);
                gradeCache = dataSet.Tables["Grade"];
                gradeCache.PrimaryKey = new DataColumn[] { gradeCache.Columns["_ID"] };

                subjectCache = dataSet.Tables["Subject"];
                subjectCache.PrimaryKey = new DataColumn[] { subjectCache.Columns["_ID"] };

                publisherCache = dataSet.Tables["Publisher"];
                publisherCache.PrimaryKey = new DataColumn[] { publisherCache.Columns["_ID"] };

                schoolCache = dataSet.Tables["School"];
                schoolCache.PrimaryKey = new DataColumn[] { schoolCache.Columns["_ID"] };

                teacherCache = dataSet.Tables["Teacher"];
                teacherCache.PrimaryKey = new DataColumn[] { teacherCache.Columns["_ID"] };

                return true;
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 增量载入专业系グ学科专题科目版本表
        /// </summary>
        /// <param name="accessDatabaseName">资源库名称</param>
        /// <returns></returns>
        static bool UpdateLoadGSPST(string accessDatabaseName)
        {
            if (updateGradeCache != null)
            {
                return true;
            }
            try
            {
                // Any time but MinValue asks LoadGSPST for the rows newer than each cache's newest.
                DataSet dataSet = AccessDataProvider.LoadGSPST(accessDatabaseName, DateTime.Now);
                // As in LoadGSPST, all five update tables come from one DataSet, and only
                // updateGradeCache guards against fetching them again.
                updateGradeCache = dataSet.Tables["Grade"];
                updateGradeCache.PrimaryKey = new DataColumn[] { updateGradeCache.Columns["_ID"] };

                updateSubjectCache = dataSet.Tables["Subject"];
                updateSubjectCache.PrimaryKey = new DataColumn[] { updateSubjectCache.Columns["_ID"] };

                updatePublisherCache = dataSet.Tables["Publisher"];
                updatePublisherCache.PrimaryKey = new DataColumn[] { updatePublisherCache.Columns["_ID"] };

                updateSchoolCache = dataSet.Tables["School"];
                updateSchoolCache.PrimaryKey = new DataColumn[] { updateSchoolCache.Columns["_ID"] };

                updateTeacherCache = dataSet.Tables["Teacher"];
                updateTeacherCache.PrimaryKey = new DataColumn[] { updateTeacherCache.Columns["_ID"] };
                return true;
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 载入当前选中模块，目录，专业，系д，学科，专题，科目，版本
        /// </summary>
        public static void LoadCurrentMCGSPT()
        {
            // Builds the distinct rows over these seven columns from catalogCache's DefaultView,
            // so any RowFilter or Sort set on that shared view also shapes the result. It throws
            // if LoadCatalog has not filled catalogCache.
            currentMCGSPTDataTable = catalogCache.DefaultView.ToTable(true, "_MODULESID", "_CATALOGID", "_GRADEID", "_SUBJECTID", "_PUBLISHERID", "_TEACHERID", "_FORMAT");
        }

        /// <summary>
        /// 根据编号获得老师姓名
        /// </summary>
        /// <param name="id">老师id</param>
        /// <returns></returns>
        public static string GetTeacherName(object id)
        {
            // DBNull.Value.ToString() is empty, so a DBNull id returns an empty name, while a null
            // id throws NullReferenceException.
            if (string.IsNullOrEmpty(id.ToString()))
            {
                return string.Empty;
            }
            // Find uses the _ID key set in LoadGSPST. An id with no matching row makes Find return
            // null, and indexing that null throws.
            return TeacherCache.Rows.Find(id)["_NAME"].ToString();
        }

        /// <summary>
        /// 载入下载管理资源表
        /// </summary>
        /// <returns></returns>
        public static bool LoadDownloadResource()
        {
            try
            {
                // Replaces the table on every call, so references taken before a reload keep the
                // old rows.
                downloadResourceCache = AccessDataProvider.LoadDownloadResource();
                downloadResourceCache.PrimaryKey = new DataColumn[] { downloadResourceCache.Columns["_ID"] };
                // Normalises each row's state. A null or DBNull state is read as 0, and every
                // value other than 完成并且通过正常审核 and 文件已更新 is reset to 开始请求.
                for (int i = 0; i < downloadResourceCache.Rows.Count; i++)
                {
                    object stateObj = downloadResourceCache.Rows[i]["_State"];
                    if (stateObj == DBNull.Value || stateObj == null)
                    {
                        stateObj = 0;
                    }
                    if ((Convert.ToInt32(stateObj) != (int)ResourceState.完成并且通过正常审核
                        && Convert.ToInt32(stateObj) != (int)ResourceState.文件已更新))
                    {
                        downloadResourceCache.Rows[i]["_State"] = (int)ResourceState.开始请求;
                    }
                }
                //初始化后即可把新隔入的数据DataRowState改成UnChanged
                downloadResourceCache.AcceptChanges();
                return true;
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Web更新本地缓存
        /// </summary>
        /// <returns></returns>
        public static bool WebUpdate()
        {
            try
            {
                // The five loads run in this order, and the first false stops the rest. Nothing is
                // merged unless all five succeed. Tables fetched before a failure stay pending,
                // and their guards skip fetching them again on the next call. The method still
                // returns true when a load failed.
                if (UpdateLoadResource("Resources")  //Web更新本地资源
                && UpdateLoadCatalog("Resources")  //Web更新本地目录
                && UpdateLoadDirectoryName("Resources")  //Web更新本地目录名
                && UpdateLoadModuleName("Resources")  //Web更新本地模块名
                && UpdateLoadGSPST("Basics"))  //Web更新基础资料
                {
                    // Each update table is cleared whether or not it brought rows, so that the next
                    // call queries again.
                    //Web更新本地资源
                    if (resourceCache != null && updateResourceCache != null && updateResourceCache.Rows.Count > 0)
                    {
                        // Merge adds any columns missing from the main table. Rows whose primary
                        // key already exists there take the incoming values.
                        resourceCache.Merge(updateResourceCache);
                    }
                    updateResourceCache = null;
                    //Web更新本地目录
                    if (catalogCache != null && updateCatalogCache != null && updateCatalogCache.Rows.Count > 0)
                    {
                        // catalogCache gets no primary key in this class, so rows merged here are
                        // appended rather than matched by ID.
                        catalogCache.Merge(updateCatalogCache);
                    }
                    updateCatalogCache = null;
                    //Web更新本地目录名
                    if (directoryNameCache != null && updateDirectoryNameCache != null && updateDirectoryNameCache.Rows.Count > 0)
                    {
                        directoryNameCache.Merge(updateDirectoryNameCache);
                    }
                    updateDirectoryNameCache = null;
                    //Web更新本地模块名
                    if (moduleNameCache != null && updateModuleNameCache != null && updateModuleNameCache.Rows.Count > 0)
                    {
                        moduleNameCache.Merge(updateModuleNameCache);
                    }
                    updateModuleNameCache = null;

                    // Only the DataTables change here; the typed dictionaries above keep their old
                    // contents.
                    if (gradeCache != null && updateGradeCache != null && updateGradeCache.Rows.Count > 0)
                    {
                        gradeCache.Merge(updateGradeCache);
                    }
                    updateGradeCache = null;
                    if (subjectCache != null && updateSubjectCache != null && updateSubjectCache.Rows.Count > 0)
                    {
                        subjectCache.Merge(updateSubjectCache);
                    }
                    updateSubjectCache = null;
                    if (publisherCache != null && updatePublisherCache != null && updatePublisherCache.Rows.Count > 0)
                    {
                        publisherCache.Merge(updatePublisherCache);
                    }
                    updatePublisherCache = null;
                    if (schoolCache != null && updateSchoolCache != null && updateSchoolCache.Rows.Count > 0)
                    {
                        schoolCache.Merge(updateSchoolCache);
                    }
                    updateSchoolCache = null;
                    if (teacherCache != null && updateTeacherCache != null && updateTeacherCache.Rows.Count > 0)
                    {
                        teacherCache.Merge(updateTeacherCache);
                    }
                    updateTeacherCache = null;
                }
                // Reached both after a merge and after a load returned false, so true only means
                // no exception escaped.
                return true;
            }
            catch (Exception ex)
            {
                LMSysEnvironment.logger.Error(ex.Message);
                return false;
            }
        }
    }

    /// <summary>
    /// 自定义排序类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    sealed class ReverseComparer<T> : IComparer<T> where T : IComparable<T>
    {
        /// <summary>
        /// Order string for Compare. When it is empty, Compare falls back to the reversed natural
        /// order of T.
        /// </summary>
        private string s = string.Empty;//ّ指定排序的字符串
  
        //通过构造函数完成ّ指定排序的字符串的指定
        public ReverseComparer() { }
        public ReverseComparer(string s)
        {
            this.s = s;
        }
  
        //返回s.IndexOf(y).CompareTo(s.IndexOf(x))，表示反转String.CompareTo(String)的运行结果
        public int Compare(T x, T y)
        {
            // With an order string, the result is IndexOf(y) compared with IndexOf(x), so the key
            // found later in the string sorts first. IndexOf matches substrings, so a key found
            // inside a longer entry takes that entry's position. A missing key gives -1 and sorts
            // after all found keys, and two missing keys compare equal.
            if (!string.IsNullOrEmpty(s))
            {
                return s.IndexOf(y.ToString()).CompareTo(s.IndexOf(x.ToString()));
            }
            else
            {
                // Reversed natural order: y.CompareTo(x) puts "b" before "a".
                return y.CompareTo(x);
            }
        }
    }
}
