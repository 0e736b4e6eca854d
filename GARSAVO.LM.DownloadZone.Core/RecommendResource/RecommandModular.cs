/*
 * Builds the "guess you like" set of module/catalog entries for the current model and grade, and
 * passes downloaded resources' attributes to RecommandManager for saving. GetGuessClassify first
 * gathers "moduleId+catalogId" keys into one shared list. The keys come from per-model, per-grade
 * download statistics read through RecommandManager (categories, authors, subject/publisher pairs,
 * types) and from a general module list. Each source stops adding once the list holds six keys, so
 * earlier sources take precedence. The keys then become entries with names and not-yet-downloaded
 * files, are topped up to three when needed, sorted and filtered, and delivered through the static
 * RecommandOverEvent.
 */
using System;
using System.Collections.Generic;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.LocalDataProviders.Caches.DataStructures;
using GARSAVO.LM.SysEnvironments.LMSys;
using System.Data;
using GARSAVO.LM.ServiceAuxiliaryModules.Utilities;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.DownloadZone.Core;

namespace GARSAVO.LM.DownloadZone.Core.RecommendResource
{
    /// <summary>
    /// 猜您喜欢模块
    /// </summary>
    public class RecommandModular
    {
        /// <summary>
        /// Cap shared by the key list and the finished dictionary: each collector and
        /// SetRecommandModulesDetails stops as soon as six items exist.
        /// </summary>
        private static int moreCount = 6;
        /// <summary>
        /// 定义猜好资源加载的事件
        /// </summary>
        public static event EventHandler<RecommandEventArgs> RecommandOverEvent;

        /// <summary>
        /// 根据 模块 分类 机型 年级 统计用户感兴趣的资源
        /// </summary>
        public static void GetGuessClassify()
        {
            // The model id is read once here and passed to each collector, while the grade id is
            // read inside each one to build its section name.
            int machineId = LMSysEnvironment.CurrentModelID;
            Dictionary<int, Module> moduleDictionary = LocalCache.ModuleDictionary;
            Dictionary<string, RecommandFileModel> recommadnClassifyDictionary = new Dictionary<string, RecommandFileModel>();
            List<string> recommandModulesIdList = new List<string>();//模块id+分册id
            // Any exception stops collection but keeps what was gathered. If it happens before
            // SetRecommandModulesDetails runs, the dictionary stays empty and the three-entry
            // default fill below takes over.
            try
            {
                // The call order sets priority. Categories come first, then authors, the general
                // module list, subject/publisher pairs and types. Later sources only fill slots
                // left under the cap of six.
                UseMostClassify(machineId, moduleDictionary, recommandModulesIdList);
                DownMostTeacher(machineId, recommandModulesIdList);
                UpdateModuels(recommandModulesIdList);
                DownMostSubject(machineId, recommandModulesIdList);
                DownMostType(machineId, recommandModulesIdList);
                // Only this step fills the dictionary; the earlier calls only build the key list.
                SetRecommandModulesDetails(recommadnClassifyDictionary, recommandModulesIdList);
            }
            catch(Exception)
            {
            }
            // Fewer than three entries, including none after an early exception, triggers the
            // default fill.
            if(recommadnClassifyDictionary.Count < 3)
            {//由于推荐读取的记录数 不足3个 故 设置默认的模块
                DefaultModules(recommadnClassifyDictionary);
            }
            //根据猜您喜欢的规则排序
            RecommandManager.Sort(recommadnClassifyDictionary);
            // Sorting runs before filtering, and the event fires only after both, so handlers
            // receive the final dictionary.
            RecommandManager.FilterRelationModule(recommadnClassifyDictionary);
            //触发事件
            if (RecommandOverEvent != null)
                RecommandOverEvent(null, new RecommandEventArgs(recommadnClassifyDictionary));
        }

        /// <summary>
        /// 由于推荐读取的记录数 不足3个 故 设置默认的模块
        /// </summary>
        /// <param name="recommadnClassifyDictionary"></param>
        private static void DefaultModules(Dictionary<string, RecommandFileModel> recommadnClassifyDictionary)
        {
            // Copying the cache into a SortedDictionary makes the fallback walk modules in
            // ascending id order, so the lowest ids fill the gaps first.
            SortedDictionary<int, Module> sortModuleDictionary = new SortedDictionary<int, Module>();
            foreach (int key in LocalCache.ModuleDictionary.Keys)
            {
                sortModuleDictionary.Add(key, LocalCache.ModuleDictionary[key]);
            }

            foreach(int moduleId in sortModuleDictionary.Keys)
            {
                // Stops at three entries rather than moreCount, because this is only a minimum
                // top-up.
                if (recommadnClassifyDictionary.Count >= 3)
                    break;
                RecommandFileModel recommandFileModel = new RecommandFileModel();
                recommandFileModel.RecommandModule = new Module();
                recommandFileModel.RecommandCatalog = new Catalog();
                recommandFileModel.RecommandModule.ID = moduleId;
                recommandFileModel.RecommandModule.Name = sortModuleDictionary[moduleId].Name;
                // Default entries always use catalog 0, giving keys such as "12+0" for module 12.
                int catalogid = 0;
                string key = string.Format("{0}+{1}", moduleId, catalogid);
                // Passes false where SetRecommandModulesDetails passes true for the same lookup.
                Dictionary<int, RecommandFileInfo> recommandFile = RecommandManager.GetNotDownloadResourceFile(moduleId, catalogid, false);
                recommandFileModel.RecommandFile = recommandFile;
                // A module is added only if its key is new and it has at least one file. Example:
                // with {"5+2"} present and modules 1, 3 and 4 all having files, "1+0" and "3+0"
                // are added and the loop stops at three.
                if (!recommadnClassifyDictionary.ContainsKey(key) && recommandFile.Count > 0)
                {
                    recommadnClassifyDictionary.Add(key, recommandFileModel);
                }
            }
        }

        /// <summary>
        /// 获取本机 本年级 使用最多的分类
        /// </summary>
        private static void UseMostClassify(int machineId,
            Dictionary<int, Module> moduleDictionary,
            List<string> recommandModulesIdList)
        {
            // The section name joins a prefix, the model id, "&" and the grade id, e.g.
            // "CategorySection7&3" for model 7 and grade 3.
            string[] mostUseClassify = RecommandManager.ReadDownloadRecordFromIni("CategorySection" + machineId + "&" + LMSysEnvironment.CurrentGradeID);
            //由于 推荐使用个数为 6 ，故 当该行为 6 时，就不执行以下语句
            for (int count = mostUseClassify.Length > 3?3:mostUseClassify.Length, i = 0; i < count; i++)
            {
                if (recommandModulesIdList.Count >= moreCount)
                {
                    return;
                }
                string classify = mostUseClassify[i];
                // An entry such as "1001&1002=1" is cut at '=' to "1001&1002". An entry without
                // '=' makes Substring throw, which ends all collection in GetGuessClassify.
                classify = classify.Substring(0, classify.IndexOf('='));//1001&1002=1
                int moduleId = (int)CustomConvert.ToUInt(classify.Substring(0, classify.IndexOf('&')));
                // Modules absent from the cached module dictionary are skipped, so only locally
                // known modules become keys, e.g. "1001+1002".
                if (moduleDictionary.ContainsKey(moduleId))
                {
                    int catalogId = (int)CustomConvert.ToUInt(classify.Substring(classify.IndexOf('&') + 1, classify.Length - (classify.IndexOf('&') + 1)));
                    string moduleAndCatalog = string.Format("{0}+{1}", moduleId, catalogId);
                    // Duplicates are skipped, so a repeated module/catalog pair still takes just
                    // one slot.
                    if (!recommandModulesIdList.Contains(moduleAndCatalog))
                    {
                        recommandModulesIdList.Add(moduleAndCatalog);
                    }
                }
            }
        }

        /// <summary>
        /// 获取本机 本年级 下载最多的作者
        /// </summary>
        private static void DownMostTeacher(int machineId,
            List<string> recommandModulesIdList)
        {
            string[] mostDownTeacher =
                RecommandManager.ReadDownloadRecordFromIni("TeacherSection" + machineId + "&" + LMSysEnvironment.CurrentGradeID);
            //由于 推荐使用个数为 6 ，故 当该行为 6 时，就不执行以下语句
            for (int count = mostDownTeacher.Length > 3?3:mostDownTeacher.Length, i = 0; i < count; i++)
            {
                if (recommandModulesIdList.Count >= moreCount)
                {
                    return;
                }
                string teacher = mostDownTeacher[i];
                // The text before '=' is used whole as the author id and passed on as a string,
                // unparsed.
                string teacherId = teacher.Substring(0, teacher.IndexOf('='));//作者id
                // The second argument is 0 here and 1 in DownMostType; both sources share this
                // lookup. The returned keys are merged in order by SelectRecommandModulesId.
                List<string> moduleIdList = RecommandManager.GetModulesFromDataByTF(teacherId, 0);
                SelectRecommandModulesId(recommandModulesIdList, moduleIdList);
            }
        }

        /// <summary>
        /// 获取 最新模块
        /// </summary>
        private static void UpdateModuels(List<string> recommandModulesIdList)
        {
            // Unlike the other collectors, this source does not depend on the stored statistics,
            // so it can still add keys for a new model or grade.
            List<string> moduleIdList = RecommandManager.GetModulesFromData();
            SelectRecommandModulesId(recommandModulesIdList, moduleIdList);
        }

        /// <summary>
        /// 获取本机 本年级 下载最多的学科
        /// </summary>
        private static void DownMostSubject(int machineId, 
            List<string> recommandModulesIdList)
        {
            // Reads the "SubjectSection" statistics, whose entries pair a subject id and a
            // publisher id before '='.
            string[] mostDownSubject = 
                RecommandManager.ReadDownloadRecordFromIni("SubjectSection" + machineId + "&" + LMSysEnvironment.CurrentGradeID);
            //由于 推荐使用个数为 6 ，故 当该行为 6 时，就不执行以下语句
            for (int count = mostDownSubject.Length > 3?3:mostDownSubject.Length, i = 0; i < count; i++)
            {
                if (recommandModulesIdList.Count >= moreCount)
                {
                    return;
                }
                string subject = mostDownSubject[i];
                subject = subject.Substring(0, subject.IndexOf('='));
                // For "3&15=4", the subject id is 3 and the publisher id is 15.
                int subjectId = CustomConvert.ToInt(subject.Substring(0, subject.IndexOf('&')));
                int publisherId = CustomConvert.ToInt(subject.Substring(subject.IndexOf('&') + 1, subject.Length - (subject.IndexOf('&') + 1)));
                List<string> moduleIdList = RecommandManager.GetModulesFromDataBySP(subjectId, publisherId);
                SelectRecommandModulesId(recommandModulesIdList, moduleIdList);
            }
        }

        /// <summary>
        /// 获取本机 本年级 下载最多的类型
        /// </summary>
        private static void DownMostType(int machineId,
             List<string> recommandModulesIdList)
        {
            string[] mostDownType =
                RecommandManager.ReadDownloadRecordFromIni("TypeSection" + machineId + "&" + LMSysEnvironment.CurrentGradeID);
            // Only the single top type entry is used, compared with three for the other statistic
            // sources.
            for (int count = mostDownType.Length > 1?1:mostDownType.Length, i = 0; i < count; i++)
            {
                if (recommandModulesIdList.Count >= moreCount)
                {
                    return;
                }
                string Type = mostDownType[i];
                string typeId = Type.Substring(0, Type.IndexOf('='));
                List<string> moduleIdList = RecommandManager.GetModulesFromDataByTF(typeId, 1);
                SelectRecommandModulesId(recommandModulesIdList, moduleIdList);
            }
        }
        
        /// <summary>
        /// 设置  猜您喜欢的模块 左分类 及 右资源文件
        /// </summary>
        /// <param name="recommadnClassifyDictionary"></param>
        /// <param name="recommandModulesIdList"></param>
        private static void SetRecommandModulesDetails(
            Dictionary<string, RecommandFileModel> recommadnClassifyDictionary,
            List<string> recommandModulesIdList)
        {
            // The count is taken once; the list does not change inside this loop.
            int length = recommandModulesIdList.Count;//猜你喜欢中 需要显示模块的数量
            List<int> recommadModuleList = new List<int>();
            for (int i = 0; i < length; i++)
            {
                // Stops once six entries exist, even if keys remain.
                if (recommadnClassifyDictionary.Count >= moreCount)
                    return;
                RecommandFileModel recommandFileModel = new RecommandFileModel();
                recommandFileModel.RecommandModule = new Module();
                recommandFileModel.RecommandCatalog = new Catalog();
                string moduleCatalogId = recommandModulesIdList[i];
                // Splits a key at '+': "1001+1002" gives module 1001 and catalog 1002.
                int moduleId = (int)CustomConvert.ToUInt(moduleCatalogId.Substring(0,moduleCatalogId.IndexOf('+')));
                int catalogId = (int)CustomConvert.ToUInt(moduleCatalogId.Substring(moduleCatalogId.IndexOf('+') + 1, moduleCatalogId.Length - (moduleCatalogId.IndexOf('+') + 1)));
                recommandFileModel.RecommandModule.ID = moduleId;
                recommandFileModel.RecommandModule.Name = RecommandManager.GetModulesNameById(moduleId);
                // A module id with no known name is reset to 0. The moduleId > 0 check below then
                // keeps that key out of the dictionary.
                if (recommandFileModel.RecommandModule.Name.Equals(""))
                {
                    recommandFileModel.RecommandModule.ID = 0;
                    moduleId = 0;
                }
                recommandFileModel.RecommandCatalog.ID = catalogId;
                recommandFileModel.RecommandCatalog.Name = RecommandManager.GetCataLogNameById(catalogId);
                // A catalog with no known name falls back to 0, which turns the key into a
                // module-wide entry such as "1001+0".
                if (recommandFileModel.RecommandCatalog.Name.Equals(""))
                {
                    recommandFileModel.RecommandCatalog.ID = 0;
                    catalogId = 0;
                }

                // recommadModuleList holds module ids already added here, so one module can appear
                // with several catalogs but never with both a module-wide entry and specific
                // catalogs.
                if (recommadModuleList.Contains(moduleId))//如果已经 猜您喜欢已经包含了该 模块
                {
                    // A module-wide key for a module already present is dropped, since a more
                    // specific or equal entry exists.
                    if (catalogId <= 0) 
                    { 
                        continue; 
                    }

                    List<string> keys = new List<string>();
                    string recommandModulesIdCatalogId;
                    foreach(string key in recommadnClassifyDictionary.Keys)
                    {
                        // Takes the text after '+' in each existing key, i.e. its catalog id.
                        recommandModulesIdCatalogId = key.Substring(key.IndexOf('+') + 1, key.Length - 1 - key.IndexOf('+'));
                        // Collects this module's catalog-0 keys. Removal happens after the loop
                        // because a Dictionary cannot be changed while its keys are being
                        // enumerated. Example: "5+0" is removed when "5+12" arrives.
                        if (key.Contains(moduleId + "+") && CustomConvert.ToInt(recommandModulesIdCatalogId) <= 0)
                        {
                            keys.Add(key);
                        }
                    }

                    foreach(string key in keys)
                    {
                        recommadnClassifyDictionary.Remove(key);
                    }
                }
                
                // Passes true where DefaultModules passes false. The result becomes the entry's
                // file list.
                Dictionary<int, RecommandFileInfo> recommandFileInDict = RecommandManager.GetNotDownloadResourceFile(moduleId, catalogId, true);
                recommandFileModel.RecommandFile = recommandFileInDict;
                string moduleCatalogKey = string.Format("{0}+{1}", moduleId, catalogId);
                // Keys are added only when new, with a known module and at least one file. The
                // module id is recorded alongside so later catalogs of it are handled by the
                // branch above.
                if (!recommadnClassifyDictionary.ContainsKey(moduleCatalogKey) && moduleId > 0 && recommandFileInDict.Count > 0)
                {
                    recommadModuleList.Add(moduleId);
                    recommadnClassifyDictionary.Add(moduleCatalogKey, recommandFileModel);
                }
            }
        }

        /// <summary>
        /// 选择  猜您喜欢的模块
        /// </summary>
        /// <param name="recommandModulesIdList">猜您喜欢的模块</param>
        /// <param name="backupRecommandModulesList">做为备用的模块集合，当模块个数（3个 或 6个）不足时，就选用备用中的</param>
        private static void SelectRecommandModulesId(List<string> recommandModulesIdList,List<string> backupRecommandModulesList)
        {
            // Appends the source keys in order, skipping ones already present. Returns as soon as
            // the shared list reaches six, so the remaining keys of this and every later source
            // are ignored.
            for (int i = 0, length = backupRecommandModulesList.Count; i < length; i++)
            {
                if (recommandModulesIdList.Count >= moreCount)
                {
                    return;
                }
                string moduleCatalog = backupRecommandModulesList[i];
                if (!recommandModulesIdList.Contains(moduleCatalog))
                {
                    recommandModulesIdList.Add(moduleCatalog);
                }
            }
        }

        /// <summary>
        /// 将下载的记录保存到 本地记录文件中
        /// </summary>
        /// <param name="resourceID"></param>
        private static void SaveDownloadRecordToIni(long resourceID)
        {
            try
            {
                // Module and catalog ids come from the cache's current selection at the time of
                // the call, not from the resource row.
                int machineId = LMSysEnvironment.CurrentModelID;
                int gradeId = LMSysEnvironment.CurrentGradeID;
                string moduid = LocalCache.CurrentModuleID.ToString();
                string catalogid = LocalCache.CurrentCatalogID.ToString();
                // Finds the resource row by matching the _ID column against resourceID in a
                // DataTable filter expression.
                DataRow[] rows = LocalCache.ResourceCache.Select("_ID=" + resourceID);
                if (rows != null && rows.Length > 0)
                {
                    string teacherid = rows[0]["_TEACHERID"].ToString();
                    string subjectid = rows[0]["_SUBJECTID"].ToString();
                    // Commas are stripped from the publisher value, so "1,2" is stored as "12".
                    string publisherid = rows[0]["_PUBLISHERID"].ToString().Replace(",", "");
                    string format = rows[0]["_FORMAT"].ToString();
                    RecommandManager.SaveDownloadRecordToIni(machineId, gradeId, moduid, catalogid, teacherid, subjectid, publisherid, format);
                }
                else
                    RecommandManager.SaveDownloadRecordToIni(machineId, gradeId, moduid, catalogid, "-1", "-1", "-1", "-1");
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 将到下载的资源写入 本地记录文件中
        /// </summary>
        /// <param name="dataRows"></param>
        public static void SaveDownloadRecord(object dataRows)
        {
            // The argument must be a List<DataRow>. Another type throws InvalidCastException, and
            // null throws when Count is read. The object-typed parameter also fits a
            // ParameterizedThreadStart.
            List<DataRow> resultTable = (List<DataRow>)dataRows;
            for (int i = 0, length = resultTable.Count; i < length; i++)
            {
                // Null rows are skipped. Every other row is recorded separately, so a resource
                // listed twice is recorded twice.
                if (resultTable[i] == null)
                    continue;
                long resourceID = ServiceAuxiliaryUtilities.GetResourceID(resultTable[i]);
                SaveDownloadRecordToIni(resourceID);
            }
        }
    }
}
