/*
 * Builds "file recommendations" from two sources. One is the local caches: it turns a
 * subject/publisher, teacher or format into "moduleId+catalogId" keys, then picks up to five
 * resources under each key. The other is an INI file of per-machine, per-grade download counts,
 * which is read back with the most frequent entries first. Several lookups block on
 * LoadResourceManager's reset events before querying, so they wait until the module/catalog table
 * or the resource table has loaded. The RecommandFileModel dictionaries built from these keys can
 * then be ordered by module and catalog, and can have the catalog cleared for modules listed in
 * the common config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARSAVO.LM.DownloadZone.Core.LoadResource;
using System.Data;
using GARSAVO.LM.LocalDataProviders.Caches;
using System.Windows.Forms;
using GARSAVO.LM.Utilities.Helpers;
using System.IO;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.LocalDataProviders.Caches.DataStructures;
using GARSAVO.LM.SysEnvironments.LMSys;

namespace GARSAVO.LM.DownloadZone.Core.RecommendResource
{
    internal class RecommandManager
    {
        /// <summary>
        /// Section-name prefixes, one per kind of download record; SaveDownloadRecordToIni picks
        /// them by index, so the order must stay category, teacher, subject, type.
        /// </summary>
        static List<string> sectionList = new List<string>() { "CategorySection", "TeacherSection", "SubjectSection", "TypeSection" };

        /// <summary>
        /// INI file that holds the download counts; each key's value is a count that WriteKeyValue
        /// increments.
        /// </summary>
        static string recordIniPath = Application.StartupPath + @"\Config\GuessRecommand.INI";

        /// <summary>
        /// Config read only for the "Relations"/"Modules" list used by FilterRelationModule.
        /// </summary>
        static string relationModuleIniPath = Application.StartupPath + @"\Config\CommonConfig.ini";

        /// <summary>
        /// 根据学科出版社获取板块
        /// </summary>
        /// <param name="subjectId"></param>
        /// <param name="publishId"></param>
        /// <returns></returns>
        internal static List<string> GetModulesFromDataBySP(int subjectId, int publishId)
        {
            List<string> modulesIdList = new List<string>();

            // When the event exists, WaitOne blocks until the module/catalog table has been
            // loaded, so the Select below does not see a partial table.
            if (LoadResourceManager.currentMCGSPTManualResetEvent != null)
            {
                LoadResourceManager.currentMCGSPTManualResetEvent.WaitOne();
            }

            DataRow[] rows = LocalCache.CurrentMCGSPTDataTable.Select(string.Format("[_SUBJECTID]={0} AND [_PUBLISHERID]= {1}", subjectId, publishId));
            int countOfModule = 0;
            if (rows != null && rows.Length > 0)
            {
                countOfModule = rows.Length;
            }

            for (int i = 0; i < countOfModule; i++)
            {
                string modulesId = rows[i]["_MODULESID"].ToString();  
                // An empty catalog value, including DBNull, whose ToString is empty, becomes "0",
                // which GetNotDownloadResourceFile treats as "the whole module".
                string catalogId = rows[i]["_CATALOGID"].ToString().Equals("") ?"0" : rows[i]["_CATALOGID"].ToString();
                string keyOfModelCata = string.Format("{0}+{1}", modulesId, catalogId);
                // Keys are deduplicated. For example, rows (5, empty), (5, 12), (5, empty) give
                // ["5+0", "5+12"].
                if (!modulesIdList.Contains(keyOfModelCata))
                {
                    modulesIdList.Add(keyOfModelCata);
                }
            }

            return modulesIdList; ;
        }

        /// <summary>
        /// 获取相关板块和目录的键
        /// </summary>
        /// <param name="value"></param>
        /// <param name="mark"></param>
        /// <returns></returns>
        internal static List<string> GetModulesFromDataByTF(string value, int mark)
        {
            List<string> modulesIdList = new List<string>();

            DataRow[] rows = null;
            if (LoadResourceManager.currentMCGSPTManualResetEvent != null)
            {
                LoadResourceManager.currentMCGSPTManualResetEvent.WaitOne();
            }

            // Mark 0 filters by teacher id and mark 1 by format. Any other mark leaves rows null,
            // so an empty list is returned.
            if (mark.Equals(0))
            {
                int teacherId = (int)CustomConvert.ToUInt(value);
                rows = LocalCache.CurrentMCGSPTDataTable.Select(string.Format("[_TEACHERID]={0}", teacherId));
            }
            else if (mark.Equals(1))
            {
                // Single quotes are doubled to escape them inside the DataTable filter literal,
                // and a null value is searched as an empty format.
                rows = LocalCache.CurrentMCGSPTDataTable.Select(string.Format("[_FORMAT]='{0}'", (value ?? string.Empty).Replace("'", "''")));
            }
            int countOfModule = 0;
            if (rows != null && rows.Length > 0)
            {
                countOfModule = rows.Length;
            }

            for (int i = 0; i < countOfModule; i++)
            {
                string modulesId = rows[i]["_MODULESID"].ToString();
                string catalogId = rows[i]["_CATALOGID"].ToString().Equals("") ? "0" : rows[i]["_CATALOGID"].ToString();
                string keyOfModelCata = string.Format("{0}+{1}", modulesId, catalogId);
                if (!modulesIdList.Contains(keyOfModelCata))
                {
                    modulesIdList.Add(keyOfModelCata);
                }
            }

            return modulesIdList;
        }

        /// <summary>
        /// 获取板块
        /// </summary>
        /// <returns></returns>
        internal static List<string> GetModulesFromData()
        {
            List<string> modulesIdList = new List<string>();

            int modulesId = 0;
            // The loop keeps only the last key that the dictionary enumerates, so the result holds
            // at most one entry, with catalog 0. It is empty when there are no keys or the last
            // key is not positive.
            foreach (int key in LocalCache.ModuleDictionary.Keys)
            {
                modulesId = key;
            }
           
            if (modulesId > 0)
            {
                modulesIdList.Add(modulesId.ToString() + "+0");
            }

            return modulesIdList;
        }
        /// <summary>
        /// 获取目标板块和目录下相应资源模型集合
        /// </summary>
        /// <param name="modulesId"></param>
        /// <param name="catalogId"></param>
        /// <returns></returns>
        internal static Dictionary<int, RecommandFileInfo> GetNotDownloadResourceFile(int modulesId, int catalogId, bool downLoaded)
        {
            Dictionary<int, RecommandFileInfo> filesDic = new Dictionary<int, RecommandFileInfo>();

            DataRow[] rows = null;
            // Catalog 0 takes every catalog row of the module, while a positive catalog narrows to
            // that catalog. A negative catalog leaves rows null and returns an empty dictionary.
            // In both queries, grade 0 or NULL counts as matching every grade.
            if (catalogId.Equals(0))
            {
                rows = LocalCache.CatalogCache.Select(string.Format("[_MODULESID] ={0} AND ([_GRADEID] = {1} OR [_GRADEID] = 0 OR [_GRADEID] IS NULL)", modulesId, LMSysEnvironment.CurrentGradeID));
            }
            else if (catalogId > 0)
            {
                rows = LocalCache.CatalogCache.Select(string.Format("[_MODULESID] ={0} AND [_CATALOGID]={1}  AND ([_GRADEID] = {2} OR [_GRADEID] = 0 OR [_GRADEID] IS NULL)", modulesId, catalogId, LMSysEnvironment.CurrentGradeID));
            }

            int countOfFile = 0;
            if (rows != null && rows.Length > 0)
            {
                countOfFile = rows.Length;
            }

            for (int i = 0; i < countOfFile; i++)
            {
                // Caps the result at five distinct files.
                if (filesDic.Count >= 5)
                {
                    break;
                }
                int fileId = (int)CustomConvert.ToUInt(rows[i]["_RESOURCEID"]);


                // Only with a specific catalog does it skip a row whose resource id equals the
                // previous row's. This drops runs of adjacent duplicates only; ContainsKey below
                // catches the rest.
                if (i > 0 && catalogId > 0)
                {
                    int preFileId = (int)CustomConvert.ToUInt(rows[i - 1]["_RESOURCEID"]);
                    if (fileId.Equals(preFileId))
                    {
                        continue;
                    }
                }

                #region

                // Waits for the resource table to finish loading before querying it.
                if (LoadResourceManager.resourcesManualResetEvent != null)
                {
                    LoadResourceManager.resourcesManualResetEvent.WaitOne();
                }
                DataRow[] resourceRow = LocalCache.ResourceCache.Select("_ID=" + fileId);
                // DownloadResourceCache is emptied once merged: a download record is ResourceCache's
                // _State (0 after a delete).
                DataRow[] downLoadResourceRow = LocalCache.ResourceCache.Select("_ID=" + fileId + " AND [_State] > 0");
                // When downLoaded is false every found resource is taken. When it is true,
                // resources that already have a positive _State are left out.
                if (!downLoaded || downLoadResourceRow == null || downLoadResourceRow.Length <= 0)
                {
                    // A resource id missing from ResourceCache is skipped rather than added with
                    // empty text.
                    if (resourceRow != null && resourceRow.Length > 0 && !filesDic.ContainsKey(fileId))
                    {
                        RecommandFileInfo recommandFile = new RecommandFileInfo();
                        recommandFile.FileId = fileId;
                        recommandFile.FileName = resourceRow[0]["_Name"].ToString();
                        recommandFile.FileBrief = resourceRow[0]["_INTRO"].ToString();
                        filesDic.Add(fileId, recommandFile);
                    }
                }

                #endregion
            }

            return filesDic;
        }

        /// <summary>
        /// 根据板块id获取板块名
        /// </summary>
        /// <param name="modulesId"></param>
        /// <returns></returns>
        internal static string GetModulesNameById(int modulesId)
        {
            string name = "";
            if (LocalCache.ModuleDictionary.ContainsKey(modulesId))
            {
                name = LocalCache.ModuleDictionary[modulesId].Name;
            }
           
            return name;
        }

        /// <summary>
        /// 根据目录id获取目录名
        /// </summary>
        /// <param name="catalogId"></param>
        /// <returns></returns>
        internal static string GetCataLogNameById(int catalogId)
        {
            string name = "";
            // The catalog alias is preferred. If it is empty, the name in DirectoryNameCache under
            // the same id is used, and "" is returned when neither has one.
            DataRow[] rows = LocalCache.CatalogCache.Select("_CATALOGID=" + catalogId);
            if (rows != null && rows.Length > 0)
            {
                name = rows[0]["_ALIAS"].ToString();
            }
            if (!string.IsNullOrEmpty(name))
            {
                return name;
            }
            rows = LocalCache.DirectoryNameCache.Select("_ID=" + catalogId);
            if (rows != null && rows.Length > 0)
            {
                name = rows[0]["_NAME"].ToString();
            }
           
            return name;
        }

        #region 记录每次下载作为后来的推荐依据

        /// <summary>
        /// 按照指定格式记录下载资源的id
        /// </summary>
        internal static void SaveDownloadRecordToIni(int machineId, int gradeId, string moduleId, string categoryId, string teacherId, string subjectId, string publishId, string typeId)
        {
            // The section is prefix + "machine&grade", so counts are kept apart per machine and
            // grade. For example, machine 12, grade 3 and teacher "7" increment key "7" in section
            // "TeacherSection12&3".
            string sectionKeyValue = machineId + "&" + gradeId;
            if (!moduleId.Equals(string.Empty) && !categoryId.Equals(string.Empty))
            {
                // A category record needs both module and category, stored as the key
                // "module&category". The subject record likewise needs subject and publisher.
                WriteKeyValue(sectionList[0] + sectionKeyValue, moduleId + "&" + categoryId);
            }
            if (!teacherId.Equals(string.Empty))
            {
                WriteKeyValue(sectionList[1] + sectionKeyValue, teacherId);
            }
            if (!subjectId.Equals(string.Empty) && !publishId.Equals(string.Empty))
            {
                WriteKeyValue(sectionList[2] + sectionKeyValue, subjectId + "&" + publishId);
            }
            if (!typeId.Equals(string.Empty))
            {
                WriteKeyValue(sectionList[3] + sectionKeyValue, typeId);
            }
        }

        private static void WriteKeyValue(string section, string key)
        {
            try
            {

                if (key.Equals(string.Empty))
                {
                    return;
                }

                // Reads the current count for the key. A count of zero or less, such as a missing
                // key, restarts at 0, so the first download writes 1.
                int count = CustomConvert.ToInt(INIFileHelper.GetStringKeyValue(section, key, recordIniPath));
                if (count <= 0)
                {
                    count = 0;
                    INIFileHelper.Write(section, key, null, recordIniPath);
                }

                count++;
                INIFileHelper.Write(section, key, count.ToString(), recordIniPath);
            }
            catch
            {
                //如果读取配置文件曝出异常就删除文件
                //避免异常再次出现
                if (File.Exists(recordIniPath))
                {
                    // Deleting the file on any read or write failure discards every stored count,
                    // so later records start again from 1.
                    File.Delete(recordIniPath);
                }
            }
        }

        /// <summary>
        /// Sorts entries shaped "key=count" in place, in ascending order by the number after the
        /// first '='. It partitions around the first element of the range, then recurses on both
        /// sides.
        /// </summary>
        private static void ItemListQuickSort(string[] arrays, int low, int high)
        {
            int start = low;
            int end = high;
            if (low < high)
            {
                // The pivot value is the text after '=' converted to a number. For "5&8=3",
                // IndexOf('=') is 3, so the substring starting at index 4 is "3".
                int key = (int)CustomConvert.ToUInt(arrays[low].Substring(arrays[low].IndexOf('=') + 1, arrays[low].Length - (arrays[low].IndexOf('=') + 1)));
                string keyItem = arrays[low];
                while (start < end)
                {
                    // Moves from the right past larger counts, then fills the hole at start. The
                    // next loop moves from the left past smaller counts and fills the hole at end,
                    // until the two indices meet where the pivot goes.
                    while (start < end && CustomConvert.ToUInt(arrays[end].Substring(arrays[end].IndexOf('=') + 1, arrays[end].Length - (arrays[end].IndexOf('=') + 1))) > key)
                    {
                        end--;
                    }
                    if (start < end)
                    {
                        arrays[start] = arrays[end];
                        start++;
                    }
                    while (start < end && CustomConvert.ToUInt(arrays[start].Substring(arrays[start].IndexOf('=') + 1, arrays[start].Length - (arrays[start].IndexOf('=') + 1))) < key)
                    {
                        start++;
                    }
                    if (start < end)
                    {
                        arrays[end] = arrays[start];
                        end--;
                    }
                }
                arrays[start] = keyItem;
                ItemListQuickSort(arrays, low, start - 1);
                ItemListQuickSort(arrays, start + 1, high);
            }
        }

        #region 读取下载记录

        /// <summary>
        /// 读取下面时间最多的资源id
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        internal static string[] ReadDownloadRecordFromIni(string section)
        {
            // If reading fails the array keeps one null element, and the sort leaves a one-element
            // range unchanged.
            string[] keylist = new string[1];

            try
            {
                keylist = INIFileHelper.ReadIniAllKeys(section, recordIniPath);
            }
            catch
            {
                //如果读取配置文件曝出异常就删除文件
                //避免异常再次出现
                if (File.Exists(recordIniPath))
                {
                    File.Delete(recordIniPath);
                }
            }

            ItemListQuickSort(keylist, 0, keylist.Length - 1);
            // Most downloaded first: the callers take the first entries.
            Array.Reverse(keylist);
            return keylist;
        }

        /// <summary>
        /// In-place ascending quicksort of ints, with the same hole-filling partition as
        /// ItemListQuickSort. Equal values may end up on either side of the pivot.
        /// </summary>
        private static void QuickSort(List<int> arrays, int low, int high)
        {
            int start = low;
            int end = high;
            if (low < high)
            {
                int key = arrays[low];
                while (start < end)
                {

                    while (start < end && arrays[end] > key)
                    {
                        end--;
                    }
                    if (start < end)
                    {

                        arrays[start] = arrays[end];
                        start++;
                    }
                    while (start < end && arrays[start] < key)
                    {
                        start++;
                    }
                    if (start < end)
                    {

                        arrays[end] = arrays[start];
                        end--;
                    }
                }
                arrays[start] = key;
                QuickSort(arrays, low, start - 1);
                QuickSort(arrays, start + 1, high);
            }
        }

        /// <summary>
        /// Orders keys by module id, having first ordered them by catalog id through SortSecond.
        /// Within one module the catalog order is kept only to the extent that the dictionary
        /// enumerates in insertion order. For example, {"3+7", "1+2", "3+0"} becomes "3+0", "1+2",
        /// "3+7" after SortSecond, then "1+2", "3+0", "3+7".
        /// </summary>
        internal static void Sort(Dictionary<string, RecommandFileModel> dictionary)
        {
            SortSecond(dictionary);
            try
            {
                List<int> ints = new List<int>();
                Dictionary<string, RecommandFileModel> subtempDic = new Dictionary<string, RecommandFileModel>();
                foreach (string str in dictionary.Keys)
                {
                    // A key without '+' makes Substring(0, -1) throw before Clear runs, so the
                    // dictionary is left unchanged.
                    int key = (int)CustomConvert.ToUInt(str.Substring(0, str.IndexOf("+")));
                    ints.Add(key);
                    subtempDic.Add(str, dictionary[str]);
                }
                int cout = ints.Count;
                QuickSort(ints, 0, ints.Count - 1);
                dictionary.Clear();
                // For each sorted id it scans every saved key and adds those starting with "id+".
                // A repeated id adds nothing the second time because of ContainsKey. The work
                // grows with the square of the number of keys.
                for (int i = 0; i < cout; i++)
                {
                    foreach (string str in subtempDic.Keys)
                    {
                        string key = ints[i].ToString();
                        // Matching on "id+" rather than on id alone keeps module 1 from also
                        // catching "11+2".
                        if (str.StartsWith(string.Format("{0}+", key)) && !dictionary.ContainsKey(str))
                        {
                            dictionary.Add(str, subtempDic[str]);
                        }
                    }
                }
            }
            catch
            {
                //格式化错误,不排序
            }
        }

        private static void SortSecond(Dictionary<string, RecommandFileModel> dictionary)
        {
            try
            {
                List<int> ints = new List<int>();
                Dictionary<string, RecommandFileModel> subtempDic = new Dictionary<string, RecommandFileModel>();
                foreach (string str in dictionary.Keys)
                {
                    // The part after '+' is the catalog id, so SortSecond orders by catalog,
                    // ascending.
                    int key = (int)CustomConvert.ToUInt(str.Substring(str.IndexOf("+") + 1, str.Length - str.IndexOf("+") - 1));
                    ints.Add(key);
                    subtempDic.Add(str, dictionary[str]);
                }
                int cout = ints.Count;
                QuickSort(ints, 0, ints.Count - 1);
                dictionary.Clear();
                for (int i = 0; i < cout; i++)
                {
                    foreach (string str in subtempDic.Keys)
                    {
                        string key = ints[i].ToString();
                        // Matching on "+id" keeps catalog 7 from matching "3+17".
                        if (str.EndsWith(string.Format("+{0}", key)) && !dictionary.ContainsKey(str))
                        {
                            dictionary.Add(str, subtempDic[str]);
                        }
                    }
                }
            }
            catch
            {
                //格式化错误,不排序
            }
        }

        #endregion

        #region 过滤推荐资源
        /// <summary>
        /// 排除不需要推荐的板块、目录
        /// </summary>
        /// <param name="dictionary"></param>
        internal static void FilterRelationModule(Dictionary<string, RecommandFileModel> dictionary)
        {
            // The module list is expected to be comma-separated with a comma at both ends, such as
            // ",A,B,". That way a full name is matched and not part of another name.
            string str = INIFileHelper.GetStringKeyValue("Relations", "Modules", relationModuleIniPath);
            foreach (string key in dictionary.Keys)
            {
                // Compares the module's name, not the catalog's.
                string cataName = dictionary[key].RecommandModule.Name;
                if (str.Contains(string.Format(",{0},", cataName)))
                {
                    // Only the model's catalog object is changed, not the dictionary, so
                    // enumerating the keys stays valid. The catalog becomes id 0 with no name.
                    dictionary[key].RecommandCatalog.ID = 0;
                    dictionary[key].RecommandCatalog.Name = string.Empty;
                }
            }
        }
        #endregion

        #endregion
    }
}
