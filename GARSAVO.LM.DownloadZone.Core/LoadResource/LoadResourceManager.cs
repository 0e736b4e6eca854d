/*
 * Drives the download zone's cascading resource browser. Each Select method stores one level's
 * choice in LocalCache, clears every level below it, and rebuilds the lists below from the
 * CatalogCache rows that match the filter CreateFilterExpression builds from all current choices.
 * The Add methods run top to bottom, and each one that finds its level unset picks its first
 * matching entry, so the next list is already narrowed by that choice. The browsing list is a
 * DataSet of per-chapter tables cut from ResourceCache, while DownloadingResources and
 * DownloadedResources replace it with one table filtered by state. AddModel(true) starts loads on
 * background threads, and readers of ResourceCache wait on resourcesManualResetEvent until the
 * loader signals it and sets it to null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.LocalDataProviders.Caches.DataStructures;
using GARSAVO.LM.Controls.CustomControls.ZTable;
using JTableCells = GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.DownloadZone.Core.LoadResource
{
	#region LoadResourceManager
	public class LoadResourceManager
    {
		#region GradeChanged
		/// <summary>
		/// Raised only from the Grades branch of AddSelectResources, after the module list is
		/// rebuilt for a new grade; both sender and arguments are null there.
		/// </summary>
		public static event EventHandler GradeChanged;
		protected static void OnGradeChanged(EventArgs e)
		{
			if (GradeChanged != null)
				GradeChanged(null, e);
		}
		#endregion

		/// <summary>The catalogue's own order (AccessDataProvider.LoadCatalog's ORDER BY), for the lists that keep the first row of each.</summary>
		private const string CatalogOrder = "_MODULESN, _SORTEDNUM, _RESOURCESN";

		#region 资源标签

		#region 选择模块划分/年级段
		/// <summary>
		/// Stores the model choice, then reloads catalogue, resources and GradeDictionary
		/// synchronously through AddModel(false).
		/// </summary>
		public static void SelectModels(int modelID)
		{
			LMSysEnvironment.CurrentModelID = modelID;
			AddModel(false);
		} 
		#endregion

		#region 选择年级/学期
		public static void SelectGrade(int gradeID)
		{
			LMSysEnvironment.CurrentGradeID = gradeID;
			// Saved before the reset below; AddModules reselects it only when the rebuilt
			// ModuleDictionary contains it, e.g. module 5 stays chosen when both grades offer
			// module 5.
			oldCurrentModuleID = LocalCache.CurrentModuleID;
			LocalCache.CurrentModuleID = -1;
			LocalCache.CurrentCatalogID = -1;
			LocalCache.CurrentDirectory2ID = -1;
			LocalCache.CurrentDirectory3ID = -1;
			LocalCache.CurrentSubjectIDS = string.Empty;
			LocalCache.CurrentOtherCatalogID = -1;
			LocalCache.CurrentPublisherID = -1;

			// A grade change rebuilds only the module list; the lower lists keep their old
			// contents until a module is selected.
			AddSelectResources("Grades");
		} 
		#endregion

		#region 选择栏目
		/// <summary>
		/// Each Select method resets exactly the levels below its own; -1, or an empty subject
		/// string, tells CreateFilterExpression to skip that column and the matching Add method to
		/// pick its first entry.
		/// </summary>
		public static void SelectModule(int moduleID)
		{
			LocalCache.CurrentModuleID = moduleID;
			LocalCache.CurrentCatalogID = -1;
			LocalCache.CurrentDirectory2ID = -1;
			LocalCache.CurrentDirectory3ID = -1;
			LocalCache.CurrentSubjectIDS = string.Empty;
			LocalCache.CurrentOtherCatalogID = -1;
			LocalCache.CurrentPublisherID = -1;

			AddSelectResources("Modules");
		}
		#endregion

        #region 选择分栏目
        public static void SelectCatalog(int catalogID)
        {
            LocalCache.CurrentCatalogID = catalogID;
            LocalCache.CurrentDirectory2ID = -1;
            LocalCache.CurrentDirectory3ID = -1;
            LocalCache.CurrentSubjectIDS = string.Empty;
            LocalCache.CurrentOtherCatalogID = -1;
            LocalCache.CurrentPublisherID = -1;

            AddSelectResources("Catalogs");
        } 
        #endregion

		#region 选择目录2
        public static void SelectDirectory2(int directory2ID)
        {
            LocalCache.CurrentDirectory2ID = directory2ID;
            LocalCache.CurrentDirectory3ID = -1;
            LocalCache.CurrentSubjectIDS = string.Empty;
            LocalCache.CurrentOtherCatalogID = -1;
            LocalCache.CurrentPublisherID = -1;

            AddSelectResources("Directory2s");
        } 
		#endregion

		#region 选择目录3
        public static void SelectDirectory3(int directory3ID)
        {
            LocalCache.CurrentDirectory3ID = directory3ID;
            LocalCache.CurrentSubjectIDS = string.Empty;
            LocalCache.CurrentOtherCatalogID = -1;
            LocalCache.CurrentPublisherID = -1;

            AddSelectResources("Directory3s");
        } 
		#endregion

		#region 选择科目(subject)
		/// <summary>
		/// subjectIDS is a comma-separated id list as built by AddSubjects, placed unquoted inside
		/// an IN(...) clause by CreateFilterExpression.
		/// </summary>
		public static void SelectSubject(string subjectIDS)
        {
			LocalCache.CurrentSubjectIDS = subjectIDS;
            LocalCache.CurrentOtherCatalogID = -1;
            LocalCache.CurrentPublisherID = -1;

            AddSelectResources("Subjects");
        } 
		#endregion

		#region 选择专题分类(OtherCatalog)
		public static void SelectOtherCatalog(int otherCatalogID)
        {
            LocalCache.CurrentOtherCatalogID = otherCatalogID;
            LocalCache.CurrentPublisherID = -1;

            AddSelectResources("OtherCatalogs");
        }
        #endregion

		#region 选择出版社版本/学习方法指导(Publisher)
		/// <summary>
		/// Publisher is the lowest level, so nothing is reset; this path and
		/// SelectjcrdobtnLearningResource are the ones on which AddResources proceeds while
		/// publishers exist.
		/// </summary>
		public static void SelectPublisher(int publisherID)
		{
			LocalCache.CurrentPublisherID = publisherID;

			AddSelectResources("Publishers");
		}
		#endregion

		#region 选择学习资源
		public static bool SelectjcrdobtnLearningResource()
		{
			// ResourceFilter leaves its DataSet under the default name, so any name other than
			// "Resource" means a state-filtered view is showing and the browsing list is rebuilt.
			// With no DataSet yet, or the browsing list already shown, nothing happens and false
			// is returned.
			if (LocalCache.CurrentDataSet != null && LocalCache.CurrentDataSet.DataSetName != "Resource")
			{
				AddSelectResources("Publishers");
				return true;
			}

			return false;
		}
		#endregion

		#region 下载中资源
		public static void DownloadingResources()
		{
			// Matches any resource in one of the five listed download or decompression states,
			// with each enum value written as an integer.
			string filterExpression = string.Format("[_State] = {0} OR [_State] = {1} OR [_State] = {2} OR [_State] = {3} OR [_State] = {4}",
				Convert.ToInt32(JTableCells.ResourceState.Downloading), Convert.ToInt32(JTableCells.ResourceState.DownloadPause), Convert.ToInt32(JTableCells.ResourceState.DownloadWaiting),
				Convert.ToInt32(JTableCells.ResourceState.WaitingDecompress), Convert.ToInt32(JTableCells.ResourceState.Decompressing));
			
			ResourceFilter(filterExpression);
		}
		#endregion

		#region 已下载资源
		public static void DownloadedResources()
		{
			string filterExpression = string.Format("[_State] = {0}", Convert.ToInt32(JTableCells.ResourceState.Downloaded));
			ResourceFilter(filterExpression);
		}
		#endregion

		#endregion

		#region 方法
		#region 添加模块划分/年级段
		/// <summary>
		/// With firstStart the loads are split across background threads; otherwise catalogue and
		/// resources load on the caller while LoadCurrentMCGSPT overlaps them. Either way AddGrades
		/// runs on the caller once LoadCatalog has returned.
		/// </summary>
		public static void AddModel(bool firstStart)
		{
			if (firstStart)
			{
				#region
				//年级
				new Thread(() =>
				{
					LocalCache.LoadGSPST("Basics");
					// Runs after LoadGSPST on the same thread and reads TeacherCache.
					AddTeachers();
					LocalCache.LoadModuleName("Resources");
					LocalCache.LoadDirectoryName("Resources");
				}) { IsBackground = true }.Start();
				// Loaded on the calling thread because AddGrades at the end reads CatalogCache at
				// once.
				LocalCache.LoadCatalog("Resources");
				new Thread(() =>
				{
					LocalCache.LoadCurrentMCGSPT();
					// Signal first, then set the field to null; code that finds the field null
					// treats the load as finished and skips the wait.
					currentMCGSPTManualResetEvent.Set();
					currentMCGSPTManualResetEvent = null;
				}) { IsBackground = true }.Start();
				//资源
				new Thread(() =>
				{
					LocalCache.LoadResource("Resources");
					// AddPublishers and AddResources wait on this event before reading
					// ResourceCache.
					resourcesManualResetEvent.Set();
					resourcesManualResetEvent = null;
				}) { IsBackground = true }.Start();
				#endregion
			}
			else
			{
				#region
				LocalCache.LoadCatalog("Resources");
				AsyncAction aa = LocalCache.LoadCurrentMCGSPT;
				// LoadCurrentMCGSPT runs on a thread-pool thread while LoadResource runs here;
				// EndInvoke blocks until it finishes and rethrows any exception it raised.
				IAsyncResult ar = aa.BeginInvoke(null, null);
				LocalCache.LoadResource("Resources");
				aa.EndInvoke(ar);
				#endregion
			}
			AddGrades();
		}
		/// <summary>
		/// Parameterless signature that lets LoadCurrentMCGSPT be started through BeginInvoke.
		/// </summary>
		private delegate void AsyncAction();
		#endregion

		#region 选择添加模块划分/年级段
		private static void AddSelectResources(string selectType)
		{
			// Order inside each case matters: an Add method may set its level's current id to its
			// first entry, and the next Add method's filter already includes that id. E.g. after
			// SelectModule, AddCatalogs picks the first catalog, so AddDirectory2s lists only that
			// catalog's directories. Unknown values do nothing.
			switch (selectType)
			{
				case "Grades":
					AddModules();
					OnGradeChanged(null);
					break;
				case "Modules":
					AddCatalogs();
					AddDirectory2s();
					AddDirectory3s();
					AddSubjects();
					AddOtherCatalgs();
					AddPublishers();
					AddResources(selectType);
					break;
				case "Catalogs":
					AddDirectory2s();
					AddDirectory3s();
					AddSubjects();
					AddOtherCatalgs();
					AddPublishers();
					AddResources(selectType);
					break;
				case "Directory2s":
					AddDirectory3s();
					AddSubjects();
					AddOtherCatalgs();
					AddPublishers();
					AddResources(selectType);
					break;
				case "Directory3s":
					AddSubjects();
					AddOtherCatalgs();
					AddPublishers();
					AddResources(selectType);
					break;
				case "Subjects":
					AddOtherCatalgs();
					AddPublishers();
					AddResources(selectType);
					break;
				case "OtherCatalogs":
					AddPublishers();
					AddResources(selectType);
					break;
				case "Publishers":
					AddResources(selectType);
					break;
			}
		}
		#endregion

		#region 添加年级段/学期
		private static void AddGrades()
		{
			try
			{
				// Groups the distinct grade ids of the whole catalogue by their _GRADEGROUP in
				// GradeCache; ids that do not convert or are absent from GradeCache are skipped.
				// Any exception is logged with its stack trace and leaves the dictionary partly
				// filled.
				LocalCache.GradeDictionary.Clear();
				DataView dvDataView = LocalCache.CatalogCache.DefaultView;
				// The sort stays set on the shared CatalogCache.DefaultView after this method.
				dvDataView.Sort = "_GRADEID";
				// One row per distinct _GRADEID, e.g. catalogue grades 7, 7, 8 give two rows.
				DataTable gradeTable = dvDataView.ToTable(true, "_GRADEID");
				Grade grade;
				List<Grade> grades;
				foreach (DataRow dr in gradeTable.Rows)
				{
					grade = new Grade();
					grade.ID = CustomConvert.ToInt(dr["_GRADEID"]);
					if (grade.ID != int.MinValue && LocalCache.GradeCache.Rows.Find(grade.ID) != null)
					{
						grade.Name = LocalCache.GradeCache.Rows.Find(grade.ID)["_NAME"].ToString();
						grade.GroupName = LocalCache.GradeCache.Rows.Find(grade.ID)["_GRADEGROUP"].ToString();
						grade.SN = Convert.ToInt32(LocalCache.GradeCache.Rows.Find(grade.ID)["_SN"]);
						if (!LocalCache.GradeDictionary.ContainsKey(grade.GroupName))
						{
							grades = new List<Grade>();
							grades.Add(grade);
							LocalCache.GradeDictionary.Add(grade.GroupName, grades);
						}
						else
						{
							// The group list is re-sorted with the default comparer each time a
							// grade joins it, so Grade's own comparison decides the order;
							// one-grade groups are never sorted.
							LocalCache.GradeDictionary[grade.GroupName].Add(grade);
							LocalCache.GradeDictionary[grade.GroupName].Sort();
						}
					}
				}
			}
			catch (Exception ex)
			{
				LMSysEnvironment.logger.Error(ex.StackTrace);
			}
		}
		#endregion

		#region 添加栏目
		private static void AddModules()
		{
			try
			{
				// Distinct modules of the filtered rows in CatalogOrder, so each module's first
				// row supplies its SN. Right after SelectGrade the module is -1, so the filter
				// holds only the grade-group condition and the first module found becomes current.
				LocalCache.ModuleDictionary.Clear();
				DataRow[] rows = LocalCache.CatalogCache.Select(CreateFilterExpression(), CatalogOrder);
				if (rows == null || rows.Length == 0)
					return;
				Module module;
				foreach (DataRow dr in rows)
				{
					module = new Module();
					module.ID = CustomConvert.ToInt(dr["_MODULESID"]);
					if (!LocalCache.ModuleDictionary.ContainsKey(module.ID) && module.ID != int.MinValue)
					{
						if (LocalCache.CurrentModuleID == -1)
						{
							LocalCache.CurrentModuleID = module.ID;
						}
						module.Name = LocalCache.ModuleNameCache.Rows.Find(module.ID)["_NAME"].ToString();
						module.SN = Convert.ToInt32(dr["_MODULESN"]);
						LocalCache.ModuleDictionary.Add(module.ID, module);
					}
				}

				// A module remembered by SelectGrade overrides the first-entry default when
				// present; otherwise oldCurrentModuleID keeps its value until the next SelectGrade
				// overwrites it.
				if (oldCurrentModuleID != -1 && LocalCache.ModuleDictionary.ContainsKey(oldCurrentModuleID))
				{
					LocalCache.CurrentModuleID = oldCurrentModuleID;
					oldCurrentModuleID = -1;
				}
			}
			catch (Exception ex)
			{
				LMSysEnvironment.logger.Error(ex.StackTrace);
			}
		}
		#endregion

		#region 添加分栏目
        private static void AddCatalogs()
        {
            // No try/catch here, unlike AddModules, so exceptions reach the caller. Catalogs
            // without a DirectoryNameCache entry are left out.
            LocalCache.CatalogDictionary.Clear();
            DataRow[] rows = LocalCache.CatalogCache.Select(CreateFilterExpression(), CatalogOrder);
            if (rows == null || rows.Length == 0)
                return;
            // A pending AutojumpCatalogID is used once and applied before the loop so the
            // first-entry default cannot replace it; the filter above was built before it took
            // effect.
            if (LocalCache.AutojumpCatalogID != -1)
            {
                LocalCache.CurrentCatalogID = LocalCache.AutojumpCatalogID;
                LocalCache.AutojumpCatalogID = -1;
            }
            Catalog catalog;
            foreach (DataRow dr in rows)
            {
                catalog = new Catalog();
                catalog.ID = CustomConvert.ToInt(dr["_CATALOGID"]);
                if (!LocalCache.CatalogDictionary.ContainsKey(catalog.ID) && catalog.ID != int.MinValue
                    && LocalCache.DirectoryNameCache.Rows.Find(catalog.ID) != null)
                {
                    if (LocalCache.CurrentCatalogID == -1)
                    {
                        LocalCache.CurrentCatalogID = catalog.ID;
                    }
                    catalog.Name = LocalCache.DirectoryNameCache.Rows.Find(catalog.ID)["_NAME"].ToString();
                    catalog.Alias = CustomConvert.ToString(dr["_ALIAS"]);
                    LocalCache.CatalogDictionary.Add(catalog.ID, catalog);
                }
            }
        }
		#endregion

		#region 添加目录2
        private static void AddDirectory2s()
        {
            // Same pattern as AddCatalogs on _DIRECTORY2: distinct ids in catalogue order, kept
            // only when DirectoryNameCache names them, the first becoming current when none is
            // chosen.
            LocalCache.Directory2Dictionary.Clear();
            DataRow[] rows = LocalCache.CatalogCache.Select(CreateFilterExpression(), CatalogOrder);
            if (rows == null || rows.Length == 0)
                return;
            Directory2 directory2;
            foreach (DataRow dr in rows)
            {
                directory2 = new Directory2();
                directory2.ID = CustomConvert.ToInt(dr["_DIRECTORY2"]);
                if (!LocalCache.Directory2Dictionary.ContainsKey(directory2.ID) && directory2.ID != int.MinValue
                    && LocalCache.DirectoryNameCache.Rows.Find(directory2.ID) != null)
                {
                    if (LocalCache.CurrentDirectory2ID == -1)
                    {
                        LocalCache.CurrentDirectory2ID = directory2.ID;
                    }
                    directory2.Name = LocalCache.DirectoryNameCache.Rows.Find(directory2.ID)["_NAME"].ToString();
                    LocalCache.Directory2Dictionary.Add(directory2.ID, directory2);
                }
            }
        } 
		#endregion

		#region 添加目录3
        private static void AddDirectory3s()
        {
            // Same as AddDirectory2s on _DIRECTORY3; the filter now includes the directory-2 id
            // AddDirectory2s may just have chosen.
            LocalCache.Directory3Dictionary.Clear();
            DataRow[] rows = LocalCache.CatalogCache.Select(CreateFilterExpression(), CatalogOrder);
            if (rows == null || rows.Length == 0)
                return;
            Directory3 directory3;
            foreach (DataRow dr in rows)
            {
                directory3 = new Directory3();
                directory3.ID = CustomConvert.ToInt(dr["_DIRECTORY3"]);
                if (!LocalCache.Directory3Dictionary.ContainsKey(directory3.ID) && directory3.ID != int.MinValue
                    && LocalCache.DirectoryNameCache.Rows.Find(directory3.ID) != null)
                {
                    if (LocalCache.CurrentDirectory3ID == -1)
                    {
                        LocalCache.CurrentDirectory3ID = directory3.ID;
                    }
                    directory3.Name = LocalCache.DirectoryNameCache.Rows.Find(directory3.ID)["_NAME"].ToString();
                    LocalCache.Directory3Dictionary.Add(directory3.ID, directory3);
                }
            }
		} 
		#endregion

		#region 添加科目(subject)
		private static void AddSubjects()
        {
			// Subjects are keyed by display name: ids sharing a name merge into one
			// comma-separated IDS. E.g. ids 41 and 57 with the same name give IDS "41,57" (sorted
			// by _DIRECTORY8), which becomes [_DIRECTORY8] IN(41,57).
			LocalCache.SubjectDictionary.Clear();
            DataRow[] rows = LocalCache.CatalogCache.Select(CreateFilterExpression(), "_DIRECTORY8");
			if (rows == null || rows.Length == 0)
				return;
			// Ids already seen, so an id repeated across catalogue rows is appended to IDS only
			// once.
			Dictionary<int, string> isDic = new Dictionary<int, string>();
			Subject subject;
			foreach (DataRow dr in rows)
			{
				subject = new Subject();
				subject.ID = CustomConvert.ToInt(dr["_DIRECTORY8"]);
				if (subject.ID != int.MinValue && !isDic.ContainsKey(subject.ID) && LocalCache.DirectoryNameCache.Rows.Find(subject.ID) != null)
				{
					isDic.Add(subject.ID, string.Empty);
					subject.Name = LocalCache.DirectoryNameCache.Rows.Find(subject.ID)["_NAME"].ToString();
					if (!LocalCache.SubjectDictionary.ContainsKey(subject.Name))
					{
						subject.IDS = subject.ID.ToString();
						LocalCache.SubjectDictionary.Add(subject.Name, subject);
					}
					else
					{
						Subject temp = LocalCache.SubjectDictionary[subject.Name];
						temp.IDS = temp.IDS + "," + subject.ID;
					}
				}
			}

			// With no subject chosen, the first entry the dictionary enumerates becomes current,
			// with all its merged ids.
			if (LocalCache.CurrentSubjectIDS == string.Empty)
			{
				foreach (KeyValuePair<string, Subject> item in LocalCache.SubjectDictionary)
				{
					LocalCache.CurrentSubjectIDS = item.Value.IDS;
					break;
				}
			}
		}
		#endregion

		#region 添加专题分类(OtherCatalog)
		private static void AddOtherCatalgs()
        {
            // Same pattern as AddDirectory2s on _DIRECTORY9.
            LocalCache.OtherCatalogDictionary.Clear();
            DataRow[] rows = LocalCache.CatalogCache.Select(CreateFilterExpression(), CatalogOrder);
            if (rows == null || rows.Length == 0)
                return;
            OtherCatalog otherCatalog;
            foreach (DataRow dr in rows)
            {
                otherCatalog = new OtherCatalog();
                otherCatalog.ID = CustomConvert.ToInt(dr["_DIRECTORY9"]);
                if (!LocalCache.OtherCatalogDictionary.ContainsKey(otherCatalog.ID) && otherCatalog.ID != int.MinValue
                    && LocalCache.DirectoryNameCache.Rows.Find(otherCatalog.ID) != null)
                {
                    if (LocalCache.CurrentOtherCatalogID == -1)
                    {
                        LocalCache.CurrentOtherCatalogID = otherCatalog.ID;
                    }
                    otherCatalog.Name = LocalCache.DirectoryNameCache.Rows.Find(otherCatalog.ID)["_NAME"].ToString();
                    LocalCache.OtherCatalogDictionary.Add(otherCatalog.ID, otherCatalog);
                }
            }
        }
		#endregion

		#region 添加出版社版本/学习方法指导(Publisher)
		/// <summary>
		/// 添加出版社版本/学习方法指导(Publisher)
		/// 由于目录中没有，取资源目录中的版本和图片地址
		/// </summary>
		private static void AddPublishers()
		{
			// Publishers come from _DIRECTORY5 with SN from the directory's _LEVELSN; only the
			// first row of each publisher is used, so its resource supplies Edition and ImagePath,
			// which stay unset when that resource or field is missing or empty.
			LocalCache.PublisherDictionary.Clear();
			DataRow[] rows = LocalCache.CatalogCache.Select(CreateFilterExpression(), CatalogOrder);
			if (rows == null || rows.Length == 0)
				return;
			Publisher publisher;
			foreach (DataRow dr in rows)
			{
				publisher = new Publisher();
				publisher.ID = CustomConvert.ToInt(dr["_DIRECTORY5"]);
				if (!LocalCache.PublisherDictionary.ContainsKey(publisher.ID) && publisher.ID != int.MinValue
					&& LocalCache.DirectoryNameCache.Rows.Find(publisher.ID) != null)
				{
					if (LocalCache.CurrentPublisherID == -1)
					{
						LocalCache.CurrentPublisherID = publisher.ID;
					}
					publisher.Name = LocalCache.DirectoryNameCache.Rows.Find(publisher.ID)["_NAME"].ToString();
					publisher.SN = Convert.ToInt32(LocalCache.DirectoryNameCache.Rows.Find(publisher.ID)["_LEVELSN"]);
					// Blocks until the first-start resource load finishes, since the lookup below
					// reads ResourceCache.
					if (resourcesManualResetEvent != null)
						resourcesManualResetEvent.WaitOne();
					DataRow resourceRow = LocalCache.ResourceCache.Rows.Find(dr["_RESOURCEID"]);
					if (resourceRow != null && !string.IsNullOrEmpty(resourceRow["_EDITION"].ToString()))
					{
						publisher.Edition = resourceRow["_EDITION"].ToString();
					} 
					if (resourceRow != null && !string.IsNullOrEmpty(resourceRow["_IMAGEPATH"].ToString()))
					{
						publisher.ImagePath = resourceRow["_IMAGEPATH"].ToString();
					} 
					LocalCache.PublisherDictionary.Add(publisher.ID, publisher);
				}
			} 
		}
		#endregion

		#region

		#region
		/// <summary>
		/// 添加教师
		/// </summary> 
		private static void AddTeachers()
		{
			try
			{
				// Filled once; later calls see a non-zero count and do not reread TeacherCache.
				if (LocalCache.TeacherDictionary.Count == 0)
				{
					foreach (DataRow dr in LocalCache.TeacherCache.Rows)
					{
						if (!LocalCache.TeacherDictionary.ContainsKey(dr["_NAME"].ToString()))
						{
							LocalCache.TeacherDictionary.Add(dr["_NAME"].ToString(), dr["_ID"].ToString());
						}
						else
						{
							// Teachers sharing a name merge into one entry listing their ids, e.g.
							// ids 3 and 9 give "3,9".
							LocalCache.TeacherDictionary[dr["_NAME"].ToString()] += "," + dr["_ID"].ToString();
						}
					}
				}
			}
			catch (Exception ex)
			{
				LMSysEnvironment.logger.Error(ex.StackTrace);
			}
		}
		#endregion

		#region
		/// <summary>
		/// 添加资源章节 
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="dataRow"></param>
		/// <returns></returns>
		private static DataTable AddChapters(DataTable dataTable, DataRow dataRow)
		{
			// Adds heading rows for the row's chapter path: level 1 from _DIRECTORY6, or
			// _DIRECTORY10 when that is empty, level 2 from _DIRECTORY11, with _DIRECTORY12 read
			// only when _DIRECTORY11 is set and _DIRECTORY13 only when _DIRECTORY12 is set. Names
			// get a "$1" to "$4" depth prefix, and a heading already in the table is not added
			// again.
			string man = CustomConvert.ToString(dataRow["_DIRECTORY6"]);
			if (!string.IsNullOrEmpty(man))
			{
				if (dataTable.Rows.Find(man) == null && LocalCache.DirectoryNameCache.Rows.Contains(man))
				{
					DataRow directiryRow = dataTable.NewRow();
					// Headings are keyed by their directory id in the same key column as
					// resources, so the primary key Clone copied from ResourceCache deduplicates
					// both kinds of row.
					directiryRow["_ID"] = man;
					directiryRow["_NAME"] = string.Format("$1{0}", LocalCache.DirectoryNameCache.Rows.Find(man)["_NAME"]);
					dataTable.Rows.Add(directiryRow);
				}
			}
			else
			{
				man = CustomConvert.ToString(dataRow["_DIRECTORY10"]);
				if (!string.IsNullOrEmpty(man) && dataTable.Rows.Find(man) == null && LocalCache.DirectoryNameCache.Rows.Contains(man))
				{
					DataRow directoryRow = dataTable.NewRow();
					directoryRow["_ID"] = man;
					directoryRow["_NAME"] = string.Format("$1{0}", LocalCache.DirectoryNameCache.Rows.Find(man)["_NAME"]);
					dataTable.Rows.Add(directoryRow);
				}
			}

			string woman = CustomConvert.ToString(dataRow["_DIRECTORY11"]);
			if (!string.IsNullOrEmpty(woman))
			{
				if (dataTable.Rows.Find(woman) == null && LocalCache.DirectoryNameCache.Rows.Contains(woman))
				{
					DataRow directoryRow = dataTable.NewRow();
					directoryRow["_ID"] = woman;
					directoryRow["_NAME"] = string.Format("$2{0}", LocalCache.DirectoryNameCache.Rows.Find(woman)["_NAME"]);
					dataTable.Rows.Add(directoryRow);
				}

				// Column names resolve case-insensitively when no exact match exists, so
				// "_Directory12" and "_Name" reach the same columns as the upper-case spellings.
				string chiid = CustomConvert.ToString(dataRow["_Directory12"]);
				if (!string.IsNullOrEmpty(chiid))
				{
					if (dataTable.Rows.Find(chiid) == null && LocalCache.DirectoryNameCache.Rows.Contains(chiid))
					{
						DataRow directoryRow = dataTable.NewRow();
						directoryRow["_ID"] = chiid;
						directoryRow["_Name"] = string.Format("$3{0}", LocalCache.DirectoryNameCache.Rows.Find(chiid)["_NAME"]);
						dataTable.Rows.Add(directoryRow);
					}

					string teniid = CustomConvert.ToString(dataRow["_Directory13"]);
					if (!string.IsNullOrEmpty(teniid) && dataTable.Rows.Find(teniid) == null && LocalCache.DirectoryNameCache.Rows.Contains(teniid))
					{
						DataRow directoryRow = dataTable.NewRow();
						directoryRow["_ID"] = teniid;
						directoryRow["_Name"] = string.Format("$4{0}", LocalCache.DirectoryNameCache.Rows.Find(teniid)["_NAME"]);
						dataTable.Rows.Add(directoryRow);
					}
				}
			}
			return dataTable;
		}
		#endregion

		#region
		/// <summary>
		/// 添加资源
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="dataRow"></param>
		/// <returns></returns>
		private static DataTable AddResource(DataTable dataTable, DataRow dataRow)
		{
			// Headings go in first so the resource row lands under its own path.
			dataTable = AddChapters(dataTable, dataRow);
			DataRow resourceRow = LocalCache.ResourceCache.Rows.Find(dataRow["_RESOURCEID"]);
			if (resourceRow != null)
			{
				// A resource already in the table is never imported twice: names containing
				// "学习方法指导" are dropped, and other repeats become a placeholder row named with a
				// "同上述资料——" prefix.
				if (dataTable.Rows.Contains(resourceRow["_ID"]))
				{
					if (resourceRow["_NAME"].ToString().Contains("学习方法指导"))
						return dataTable;
					
					DataRow row = dataTable.NewRow();
					// Placeholder ids count down -1, -2, -3 and are never reset, so no two
					// placeholders share a key.
					row["_ID"] = randomValue--;
					row["_NAME"] = "同上述资料——" + resourceRow["_NAME"];
					dataTable.Rows.Add(row);
					return dataTable;
				}

				// Names are rewritten only when the current catalog's name contains "精华", and the
				// edits go into the ResourceCache row itself, so they persist into later rebuilds.
				if (LocalCache.CurrentCatalogID != -1 && LocalCache.DirectoryNameCache.Rows.Find(LocalCache.CurrentCatalogID) != null
					&& LocalCache.DirectoryNameCache.Rows.Find(LocalCache.CurrentCatalogID)["_NAME"].ToString().Contains("精华"))
				{
					string resourceName = resourceRow["_NAME"].ToString();
					string currentOtherCatalgName = string.Empty;
					try
					{
						if (LocalCache.CurrentOtherCatalogID != -1 && LocalCache.DirectoryNameCache.Rows.Find(LocalCache.CurrentOtherCatalogID) != null)
						{
							currentOtherCatalgName = LocalCache.DirectoryNameCache.Rows.Find(LocalCache.CurrentOtherCatalogID)["_NAME"].ToString().Replace("（推荐）", "");
							if (resourceName.Contains(currentOtherCatalgName))
							{
								// Drops everything up to the topic name plus one following
								// character, e.g. topic "ABC（推荐）" becomes "ABC" and "ABC-Lesson"
								// becomes "Lesson" (0 + 3 + 1 = 4). When the name ends with the
								// topic, Substring throws and the empty catch leaves it unchanged.
								resourceName = resourceName.Substring(resourceName.IndexOf(currentOtherCatalgName) + currentOtherCatalgName.Length + 1);
								resourceRow["_NAME"] = resourceName;
							}
						}
					}
					catch (Exception) { }

					if (CustomConvert.ToInt(resourceRow["_HASLECTURE"]) == 1)
					{
						string lecture = "（含讲义）";
						// The cached name already carries the prefix after the first rebuild, so
						// this check keeps it from stacking up.
						if (!resourceName.Contains(lecture))
						{
							resourceRow["_NAME"] = lecture + resourceName;
						}
					}
				}

				dataTable.ImportRow(resourceRow);
			}
			return dataTable;
		}
		#endregion

		#region
		/// <summary>
		/// 添加资源列表
		/// </summary>
		/// <param name="selectType"></param>
		private static void AddResources(string selectType)
		{
			// While publishers exist, only a "Publishers" call rebuilds the list; higher-level
			// cascades stop here and leave CurrentDataSet as it was. When AddPublishers found
			// none, the list is built directly.
			if (LocalCache.PublisherDictionary.Count > 0 && !selectType.Equals("Publishers"))
			{
				return;
			}

			// Serialises rebuilds of CurrentDataSet among callers of this method; ResourceFilter
			// does not take this lock.
			lock (obj)
			{
				// Installed before any rows are found, so a filter with no matches leaves an empty
				// list named "Resource".
				LocalCache.CurrentDataSet = new DataSet();
				LocalCache.CurrentDataSet.DataSetName = "Resource";

				dataTableDictionary.Clear();
				// This order decides both the chapter grouping below and the row order within each
				// table.
				DataRow[] rows = LocalCache.CatalogCache.Select(CreateFilterExpression(), "_SORTEDNUM, _RESOURCESN ASC");
				if (rows == null || rows.Length == 0)
					return;
				if (resourcesManualResetEvent != null)
					resourcesManualResetEvent.WaitOne();

				DataTable dataTable = null;
				int preDirectory = -1;
				// Consecutive rows with the same chapter id (_DIRECTORY6, else _DIRECTORY10) share
				// one table; a change closes it and starts a fresh clone of ResourceCache's
				// schema. Grouping is by runs, so chapters A, A, B, A give three tables, and empty
				// tables are not added.
				foreach (DataRow dr in rows)
				{
					int tempDirectory = CustomConvert.ToInt(dr["_DIRECTORY6"]);
					if (tempDirectory == int.MinValue)
						tempDirectory = CustomConvert.ToInt(dr["_DIRECTORY10"]);
					if (tempDirectory != preDirectory)
					{
						if (dataTable != null && dataTable.Rows.Count > 0)
						{
							LocalCache.CurrentDataSet.Tables.Add(dataTable);
						}
						dataTable = LocalCache.ResourceCache.Clone();
						dataTable = AddResource(dataTable, dr);
						preDirectory = tempDirectory;
						continue;
					}
					dataTable = AddResource(dataTable, dr);
				}
				if (dataTable != null && dataTable.Rows.Count > 0)
				{
					LocalCache.CurrentDataSet.Tables.Add(dataTable);
				}
			}
		}
		#endregion
		#endregion

		#region
		/// <summary>
		/// 创建查询条件
		/// </summary>
		/// <returns></returns>
		private static string CreateFilterExpression()
		{
			// The current grade's group always forms the first condition, also admitting rows with
			// no group; each level at -1 or empty adds nothing.
			string gradeGroup = LocalCache.GradeCache.Rows.Find(LMSysEnvironment.CurrentGradeID)["_GRADEGROUP"].ToString();
			string filterExpression = string.Format("([_GRADEGROUP] = '{0}' OR [_GRADEGROUP] IS NULL)", gradeGroup);
			// Grade-id and module conditions appear only once a module is chosen, so AddModules
			// with the module unset sees the whole grade group. Every case accepts the grade's own
			// id, 0 and NULL, plus its listed ids or ranges.
			if (LocalCache.CurrentModuleID != -1)
			{
				switch (LMSysEnvironment.CurrentGradeID)
				{
					case 10:
						filterExpression += string.Format(" AND ([_GRADEID] ={0} OR [_GRADEID] = 0 OR [_GRADEID] = 20 OR [_GRADEID] IS NULL)  AND [_MODULESID] = {1}", LMSysEnvironment.CurrentGradeID.ToString(), LocalCache.CurrentModuleID);
						break;
					case 17:
						filterExpression += string.Format(" AND ([_GRADEID] ={0} OR [_GRADEID] = 0 OR [_GRADEID] = 1 OR [_GRADEID] IS NULL)  AND [_MODULESID] = {1}", LMSysEnvironment.CurrentGradeID.ToString(), LocalCache.CurrentModuleID);
						break;
					case 28://小学
						// E.g. grade 28 with module 5 yields "AND (([_GRADEID]>=1 AND
						// [_GRADEID]<=6) OR [_GRADEID] =28 OR [_GRADEID] = 0 OR [_GRADEID] IS
						// NULL)  AND [_MODULESID] = 5".
						filterExpression += string.Format(" AND (([_GRADEID]>=1 AND [_GRADEID]<=6) OR [_GRADEID] ={0} OR [_GRADEID] = 0 OR [_GRADEID] IS NULL)  AND [_MODULESID] = {1}", LMSysEnvironment.CurrentGradeID.ToString(), LocalCache.CurrentModuleID);
						break;
					case 26://初中、初一
					case 32://初中、初二
						filterExpression += string.Format(" AND (([_GRADEID]>=7 AND [_GRADEID]<=9) OR [_GRADEID] =26 OR [_GRADEID] =32 OR [_GRADEID] ={0} OR [_GRADEID] = 0 OR [_GRADEID] IS NULL)  AND [_MODULESID] = {1}", LMSysEnvironment.CurrentGradeID.ToString(), LocalCache.CurrentModuleID);
						break;
					case 27://高中、高一、高二、高三
						filterExpression += string.Format(" AND (([_GRADEID]>=10 AND [_GRADEID]<=12) OR ([_GRADEID]>=20 AND [_GRADEID]<=25) OR [_GRADEID] =27 OR [_GRADEID] ={0} OR [_GRADEID] = 0 OR [_GRADEID] IS NULL)  AND [_MODULESID] = {1}", LMSysEnvironment.CurrentGradeID.ToString(), LocalCache.CurrentModuleID);
						break;
					case 29://高一
					case 30://高二
					case 31://高三
					default:
						// Cases 29 to 31 share this condition with any grade not matched above.
						filterExpression += string.Format(" AND ([_GRADEID] ={0} OR [_GRADEID] = 0 OR [_GRADEID] IS NULL)  AND [_MODULESID] = {1}", LMSysEnvironment.CurrentGradeID.ToString(), LocalCache.CurrentModuleID);
						break;
				}
			}
			if (LocalCache.CurrentCatalogID != -1)
			{
				filterExpression += string.Format(" AND [_CATALOGID] = {0}", LocalCache.CurrentCatalogID);
			}
			if (LocalCache.CurrentDirectory2ID != -1)
			{
				filterExpression += string.Format(" AND [_DIRECTORY2] = {0}", LocalCache.CurrentDirectory2ID);
			}
			if (LocalCache.CurrentDirectory3ID != -1)
			{
				filterExpression += string.Format(" AND [_DIRECTORY3] = {0}", LocalCache.CurrentDirectory3ID);
			}
			if (!string.IsNullOrEmpty(LocalCache.CurrentSubjectIDS))
			{
				// Inserted as it stands, so it must be a comma-separated integer list such as
				// "41,57".
				filterExpression += string.Format(" AND [_DIRECTORY8] IN({0})", LocalCache.CurrentSubjectIDS);
			}
			if (LocalCache.CurrentOtherCatalogID != -1)
			{
				filterExpression += string.Format(" AND [_DIRECTORY9] = {0}", LocalCache.CurrentOtherCatalogID);
			}
			if (LocalCache.CurrentPublisherID != -1)
			{
				filterExpression += string.Format(" AND [_DIRECTORY5] = {0}", LocalCache.CurrentPublisherID);
			}

			return filterExpression;
		}
		#endregion

		#region
		/// <summary>
		/// 资源过滤
		/// </summary>
		/// <param name="filterExpression"></param>
		private static void ResourceFilter(string filterExpression)
		{
			// Without a cache or an expression, CurrentDataSet is left untouched.
			if (LocalCache.ResourceCache == null || string.IsNullOrEmpty(filterExpression))
				return;

			// Clone gives an empty table with ResourceCache's columns and primary key, so
			// Rows.Contains skips any row whose key is already present.
			DataTable selectTable = LocalCache.ResourceCache.Clone();
			DataRow[] rows = LocalCache.ResourceCache.Select(filterExpression);
			foreach (DataRow dr in rows)
			{
				if(!selectTable.Rows.Contains(dr["_ID"]))
				{
					selectTable.ImportRow(dr);
				} 
			}
			// The DataSet keeps its default name, which SelectjcrdobtnLearningResource uses to
			// tell this view from the browsing list.
			LocalCache.CurrentDataSet = new DataSet();
			LocalCache.CurrentDataSet.Tables.Add(selectTable);
		}
		#endregion
		#endregion

        /// <summary>
        /// Module remembered across a grade change; -1 means none pending.
        /// </summary>
        private static int oldCurrentModuleID = -1;
        /// <summary>
        /// Public for waiters elsewhere; each event is signalled once by its first-start loader
        /// thread and then replaced by null.
        /// </summary>
        public static ManualResetEvent resourcesManualResetEvent = new ManualResetEvent(false);
        public static ManualResetEvent currentMCGSPTManualResetEvent = new ManualResetEvent(false);
		/// <summary>
		/// Lock object taken only by AddResources.
		/// </summary>
		private static Object obj = new Object();
		private static Dictionary<DataTable, int> dataTableDictionary = new Dictionary<DataTable, int>();
		/// <summary>
		/// Next placeholder id for repeated resources; decremented on each use.
		/// </summary>
		private static int randomValue = -1;
    }
	#endregion
}
