/*
 * Runs a static download queue over the rows of LocalCache.ResourceCache, moving each resource
 * through the Null, DownloadWaiting, DownloadReadiness, Downloading and Downloaded states, or into
 * DownloadPause or Error. User actions such as start, pause, delete and priority change only
 * rewrite row states, then call Download. Download reselects the waiting rows by ascending
 * _DownloadPriority and starts background threads until five rows are Downloading or
 * DownloadReadiness. Each started DownloadResource is registered in a shared dictionary and raises
 * state events into resource_DownloadStateChanged, which updates the cache, the Access store and
 * the visible table, then calls Download again so the queue advances on its own. A one-second
 * timer pushes speed and progress to the grid, status bar and floating window. When nothing waits
 * or runs, the timer stops and may shut the computer down.
 */
using GARSAVO.LM.Controls.CustomControls.ZTable;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using GARSAVO.LM.Controls.UserControls.ZWaiting;
using GARSAVO.LM.Copies;
using GARSAVO.LM.Devices.LocalDevice;
using GARSAVO.LM.Devices;
using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.DownloadResourceManager;
using GARSAVO.LM.Downloads.SmallFileDownloads;
using GARSAVO.LM.DownloadZone.Core.Copy;
using GARSAVO.LM.DownloadZone.Core.Decompression;
using GARSAVO.LM.DownloadZone.Core.LoadResource;
using GARSAVO.LM.DownloadZone.Core.RecommendResource;
using GARSAVO.LM.LocalDataProviders.Access;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.ServiceAuxiliaryModules.FloatingForm;
using GARSAVO.LM.ServiceAuxiliaryModules.SelectedResourceInfo;
using GARSAVO.LM.ServiceAuxiliaryModules.SystemSetup;
using GARSAVO.LM.ServiceAuxiliaryModules.Utilities;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.WebServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Media;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using GARSAVO.LM.AppAuxiliaryModules.MainFormAuxiliaryModules;

namespace GARSAVO.LM.DownloadZone.Core.Download
{
	public class DownloadManager
	{
		/// <summary>
		/// Wraps the lambdas passed to Control.Invoke so that changes to bound tables run on the
		/// grid's UI thread rather than on transfer or timer threads.
		/// </summary>
		private delegate void customAction();

		/// <summary>
		/// The multi-select methods read the user's selection from this grid, and its Invoke
		/// marshals table edits onto the UI thread. The property can replace it, and it is handed
		/// to CopyManager before an automatic copy.
		/// </summary>
		private static JTable jtblResourceInfo = new JTable();
		/// <summary>
		/// Live transfers keyed by resource ID. An entry is added once a transfer has started and
		/// is removed on pause, error or completion, or when the timer sees a state other than
		/// Downloading. Every access in SetDownloadResources and the timer snapshot locks this
		/// object.
		/// </summary>
		private static Dictionary<long, DownloadResource> downloadResources = new Dictionary<long, DownloadResource>();
		/// <summary>
		/// Index 0 hands out increasing values for new or low-priority items, and index 1 hands out
		/// decreasing values for high-priority items.
		/// </summary>
		private static ulong[] downloadPriorities = new ulong[2];//默认优先级
		/// <summary>
		/// The constructor sets the interval but does not start the timer. DownloadThreadStart
		/// starts it when a transfer begins, and the Elapsed handler stops it once the queue is
		/// empty.
		/// </summary>
		private static System.Timers.Timer downloadingTimer = new System.Timers.Timer();
		/// <summary>
		/// Played once for each resource that reaches the Downloaded state.
		/// </summary>
		private static SoundPlayer soundPlayer = new SoundPlayer(
			Path.Combine(LMSysEnvironment.StartupPath, "Sounds\\Download\\Downloaded.wav"));
		/// <summary>
		/// Pause clears this when the last live transfer is paused. The timer reads it when the
		/// batch ends and then sets it back to true.
		/// </summary>
		private static bool isAutoShutPC = true;
		/// <summary>
		/// Counts timer ticks. At the one-second interval, progress is written to Access every 180
		/// ticks, roughly every three minutes.
		/// </summary>
		private static long downloadTime = 0;
		/// <summary>
		/// Recomputed from zero on every tick as the sum of DownloadSpeed over resources in the
		/// Downloading state. The displays are sent -1 to mean idle.
		/// </summary>
		private static long totalDownloadSpeed = 0;//总下载速度
		/// <summary>
		/// Keeps Elapsed callbacks, which can arrive on different pool threads, from running their
		/// bodies at the same time.
		/// </summary>
		private static object lockObj = new object();
		/// <summary>
		/// Snapshot counts taken by the last Download call, or zeroed by PauseAll. The timer uses
		/// both counts to decide whether the batch has finished.
		/// </summary>
		private static int waitingCount = 0;
		private static int downloadingCount = 0;

		public static JTable JtblResourceInfo
		{
			get { return DownloadManager.jtblResourceInfo; }
			set { DownloadManager.jtblResourceInfo = value; }
		}

		/// <summary>
		/// Returns the long total from the most recent tick, widened to double.
		/// </summary>
		public static double TotalDownloadSpeed
		{
			get { return DownloadManager.totalDownloadSpeed; }
		}

		/// <summary>
		/// 判断系统资源是否正在下载
		/// </summary>
		public static bool IsDownloading
		{
			// Counts only registered transfers. Rows that are waiting or still preparing do not
			// make this true.
			get
			{
				if (DownloadManager.downloadResources.Count == 0)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Priorities come from two counters. Index 0 starts at the stored maximum and grows for
		/// new or low-priority items; index 1 starts at the stored minimum and shrinks for
		/// high-priority items. Sorting by _DownloadPriority in ascending order therefore puts
		/// high-priority items first.
		/// </summary>
		static DownloadManager()
		{
			// Starts the counters at the stored extremes, so new priorities go on beyond the
			// values already saved instead of colliding with them.
			DownloadManager.downloadPriorities[0] = AccessDataProvider.GetMaxDownloadPriority();
			DownloadManager.downloadPriorities[1] = AccessDataProvider.GetMinDownloadPriority();
			DownloadManager.downloadingTimer.Interval = 1000; //1秒
			// The timer is not started here. It starts with the first transfer.
			DownloadManager.downloadingTimer.Elapsed += new ElapsedEventHandler(downloadingTimer_Elapsed);
		}

		/// <summary>
		/// 下载中定时器事件处理器
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void downloadingTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			try
			{
				lock (lockObj)
				{
					// The tick counter advances on every tick, including ticks with no transfers.
					downloadTime++;
					totalDownloadSpeed = 0;
					if (DownloadManager.downloadResources == null && DownloadManager.downloadResources.Keys.Count <= 0)
					{
						return;
					}
					// The values are copied out under the dictionary lock, so worker threads and
					// SetDownloadResources can add or remove entries while this loop runs.
					DownloadResource[] downResources;
					lock (downloadResources)
					{
						downResources = new DownloadResource[DownloadManager.downloadResources.Keys.Count];
						DownloadManager.downloadResources.Values.CopyTo(downResources, 0);
					}
					if (downResources.Length > 0)
					{
						foreach (DownloadResource res in downResources)
						{
							if (res != null)
							{
								//只更新正在下载的资源
								ResourceState state = res.State;
								if (state == ResourceState.Downloading)
								{
									long downloadSpeed = res.DownloadSpeed;
									totalDownloadSpeed += downloadSpeed;
									SetResourceDownloadSpeed(res.ID, downloadSpeed);

									// Fraction of the file done. For example, 30 MB received of a
									// 120 MB file gives 0.25.
									double resourceProgress = res.DownloadedSize / (double)res.ResourceInfo.ContentLength;
									// A completed byte count is held at 0.9999 here, so the
									// progress cell reaches 1 only after the Downloaded state-change
									// handler sets it. The timer tick therefore never marks an
									// item complete.
									if (resourceProgress == 1)
									{
										resourceProgress = 0.9999;
									}
									SetResourceDownloadProgress(res.ID, resourceProgress);
									// On the 180th tick the counter is reset to 0. Because 0 % 180
									// is also 0, every Downloading item that follows in the same
									// loop is persisted as well, so each one is written once on
									// that tick.
									if (DownloadManager.downloadTime % 180 == 0)
									{
										DownloadManager.downloadTime = 0;
										Dictionary<long, object> updateDictionary = new Dictionary<long, object>();
										updateDictionary.Add(res.ID, resourceProgress);
										AccessDataProvider.DownloadResource_Update((int)DownloadResUpdateType.Progress, updateDictionary);
									}
								}
								else
								{
									// Any registered entry whose row is no longer Downloading is
									// dropped from the live set. This includes an item that was
									// just paused or finished.
									SetDownloadResources(res.ID, null);
								}
							}
						}
						// Both displays receive the summed speed only when the snapshot held at
						// least one entry.
						CustomStatusBar.StatusBar.SetTotalDownloadSpeed(totalDownloadSpeed);
						FloatingForm.FloatingWindow.DownloadSpeed = (totalDownloadSpeed);
					}
					else
					{
						// The timer stops only when Download found no waiting rows and no
						// DownloadReadiness or Downloading rows. The shutdown flag is then reset to true
						// for the next batch. Pause sets it to false, so a run that ended because
						// the user paused does not shut down the computer.
						if (waitingCount == 0 && downloadingCount == 0)
						{
							// Stops ticking, resets the counter and shows the idle marker. The
							// computer is shut down only if no pause cleared the flag during this
							// batch.
							downloadingTimer.Stop();
							DownloadManager.downloadTime = 0;
							CustomStatusBar.StatusBar.SetTotalDownloadSpeed(-1);
							FloatingForm.FloatingWindow.DownloadSpeed = (-1);
							CustomStatusBar.StatusBar.AutoShutdownComputer(false);
							if (isAutoShutPC)
							{
								CustomStatusBar.StatusBar.ShutdownComputer();
							}
							isAutoShutPC = true;
						}
						else
						{
							if ((downResources.Length == 0) && (totalDownloadSpeed == 0))
							{
								// Items are still queued or preparing, so the displays show idle
								// and auto shutdown is switched off. The timer keeps running and
								// resumes reporting once a transfer registers.
								CustomStatusBar.StatusBar.SetTotalDownloadSpeed(-1);
								FloatingForm.FloatingWindow.DownloadSpeed = (-1);
								CustomStatusBar.StatusBar.AutoShutdownComputer(false);
							}
						}
					}
					Application.DoEvents();
				}
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// 开始下载
		/// </summary>
		/// <param name="resourceID"></param>
		public static void StartDownload(long resourceID)
		{
			try
			{
				// Looks the ID up by the cache table's primary key. An unknown ID does nothing.
				DataRow resourceRow = LocalCache.ResourceCache.Rows.Find(resourceID);
				if (resourceRow == null)
				{
					return;
				}
				ResourceState resState = (ResourceState)CustomConvert.ToUInt(resourceRow["_State"]);
				// Only Null, DownloadPause and Error items can be queued. Items already waiting,
				// preparing, downloading or finished are ignored, so calling this twice does not
				// start a second transfer.
				switch (resState)
				{
					case ResourceState.Null:
						List<DataRow> attributeValueRows = new List<DataRow>();
						// A new item takes the next maximum priority, so it queues behind every
						// item already queued. The _DataSource value marks the row as part of the
						// download set.
						resourceRow["_DownloadPriority"] = ++DownloadManager.downloadPriorities[0];
						resourceRow["_DataSource"] = (int)DataSource.Downloading;
						SetResourceDownloadState(resourceID, ResourceState.DownloadWaiting);
						// The row is inserted before Download starts the transfer, which updates it.
						attributeValueRows.Add(resourceRow);
						AccessDataProvider.DownloadResource_Insert(attributeValueRows);
						Download();
						break;
					case ResourceState.DownloadPause:
					case ResourceState.Error:
						// A paused or failed row already has its database record and priority, so
						// only its state is reset before Download reconsiders it.
						SetResourceDownloadState(resourceID, ResourceState.DownloadWaiting);
						Download();
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// 开始下载
		/// </summary>
		/// <param name="dataGridViewRow"></param>
		public static void StartDownload(DataGridViewRow dataGridViewRow)
		{
			if (dataGridViewRow == null)
			{
				return;
			}
			try
			{
				// The first cell of the grid row holds the resource ID. Conversion failures are
				// swallowed.
				StartDownload(CustomConvert.ToLong(dataGridViewRow.Cells[0].Value));
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// 下载选中资源
		/// </summary>
		public static void MultiSelectDownload()
		{
			List<DataRow> attributeValueRows = new List<DataRow>();
			// The selection comes from whichever grid is currently assigned to jtblResourceInfo.
			List<DataRow> selectedResources = SelectResource.GetSelectedRows(jtblResourceInfo);
			List<DataRow> readyRecommendResources = new List<DataRow>();

			for (int i = 0; i < selectedResources.Count; i++)
			{
				if (selectedResources[i] == null)
				{
					continue;
				}
				ResourceState resState = (ResourceState)CustomConvert.ToUInt(selectedResources[i]["_State"]);
				// Only never-downloaded rows are collected for the download record that is saved
				// after the batch starts.
				if (resState == ResourceState.Null)
				{
					readyRecommendResources.Add(selectedResources[i]);
				}
				long resID = selectedResources[i].GetResourceID();
				switch (resState)
				{
					case ResourceState.Null:
						// The state is read from the selected row, but the priority, source and
						// state are written on the cache row found by ID. A missing cache row
						// skips the item.
						DataRow resourceRow = LocalCache.ResourceCache.Rows.Find(resID);
						if (resourceRow == null)
						{
							continue;
						}
						resourceRow["_DownloadPriority"] = ++DownloadManager.downloadPriorities[0];
						resourceRow["_DataSource"] = (int)DataSource.Downloading;
						SetResourceDownloadState(resID, ResourceState.DownloadWaiting);
						attributeValueRows.Add(resourceRow);
						break;
					case ResourceState.DownloadPause:
					case ResourceState.Error:
						SetResourceDownloadState(resID, ResourceState.DownloadWaiting);
						break;
					default:
						break;
				}
			}
			// All new rows go to Access in one insert, and then a single Download fills the free
			// slots in priority order across the whole selection.
			AccessDataProvider.DownloadResource_Insert(attributeValueRows);
			Download();
			// The download record is saved on a separate thread, which is given the list of rows
			// that were in the Null state.
			Thread saveRecordThread = new Thread(RecommandModular.SaveDownloadRecord);
			saveRecordThread.Start(readyRecommendResources);
		}

		/// <summary>
		/// 下载选中的正在下载中资源，注：没有列出的资源如已下载完成，准备下载中将重新入列
		/// </summary>
		public static void MultiSelectDownloading()
		{
			// No state check is made here. Every selected row, whether finished, running or
			// paused, becomes DownloadWaiting and can be started again by Download.
			List<DataRow> selectedResources = SelectResource.GetSelectedRows(jtblResourceInfo);
			for (int i = 0; i < selectedResources.Count; i++)
			{
				if (selectedResources[i] == null)
				{
					continue;
				}
				SetResourceDownloadState(selectedResources[i].GetResourceID(), ResourceState.DownloadWaiting);
			}
			Download();
		}

		/// <summary>
		/// 下载选中资源
		/// </summary>
		public static void MultiSelectDownload(List<int> resourceIds)
		{
			List<DataRow> attributeValueRows = new List<DataRow>();
			List<DataRow> selectedResourcesTemp = new List<DataRow>();
			// IDs missing from the cache are skipped, and repeated IDs collapse to one row. An ID
			// listed twice therefore gets one priority and one insert.
			for (int i = 0; i < resourceIds.Count; i++)
			{
				DataRow row = LocalCache.ResourceCache.Rows.Find(resourceIds[i]);
				if (row != null && !selectedResourcesTemp.Contains(row))
				{
					selectedResourcesTemp.Add(row);
				}
			}
			List<DataRow> selectedResources = selectedResourcesTemp;
			List<DataRow> readyRecommendResources = new List<DataRow>();

			// From here on the same state handling is used as in the selection-based overload.
			for (int i = 0; i < selectedResources.Count; i++)
			{
				if (selectedResources[i] == null)
				{
					continue;
				}
				ResourceState resState = (ResourceState)CustomConvert.ToUInt(selectedResources[i]["_State"]);
				if (resState == ResourceState.Null)
				{
					readyRecommendResources.Add(selectedResources[i]);
				}
				long resID = selectedResources[i].GetResourceID();
				switch (resState)
				{
					case ResourceState.Null:
						DataRow resourceRow = LocalCache.ResourceCache.Rows.Find(resID);
						if (resourceRow == null)
						{
							continue;
						}
						resourceRow["_DownloadPriority"] = ++DownloadManager.downloadPriorities[0];
						resourceRow["_DataSource"] = (int)DataSource.Downloading;
						SetResourceDownloadState(resID, ResourceState.DownloadWaiting);
						attributeValueRows.Add(resourceRow);
						break;
					case ResourceState.DownloadPause:
					case ResourceState.Error:
						SetResourceDownloadState(resID, ResourceState.DownloadWaiting);
						break;
					default:
						break;
				}
			}
			AccessDataProvider.DownloadResource_Insert(attributeValueRows);
			Download();
			Thread saveRecordThread = new Thread(RecommandModular.SaveDownloadRecord);
			saveRecordThread.Start(readyRecommendResources);
		}

		/// <summary>
		/// 下载所有准备下载的项
		/// </summary>
		public static void DownloadAllPauseResource()
		{
			// Blocks until resource loading signals the event, so the Select below sees a filled
			// cache.
			if (LoadResourceManager.resourcesManualResetEvent != null)
			{
				LoadResourceManager.resourcesManualResetEvent.WaitOne();
			}
			try
			{
				// A failure while selecting or setting states returns before Download. In that
				// case items already set to DownloadWaiting stay queued until the next Download call.
				DataRow[] oldResources = LocalCache.ResourceCache.Select(string.Format("[_State] = {0} OR [_State] = {1}",
					Convert.ToInt32(ResourceState.DownloadPause), Convert.ToInt32(ResourceState.Error)));
				foreach (DataRow resourceRow in oldResources)
				{
					SetResourceDownloadState(resourceRow.GetResourceID(), ResourceState.DownloadWaiting);
				}
			}
			catch { return; }
			// Runs only when the state changes above all succeeded.
			Download();
		}

		/// <summary>
		/// 下载
		/// </summary>
		/// <returns></returns>
		public static int Download()
		{
			// Rows are sorted by ascending priority, so the smallest _DownloadPriority starts
			// first. High-priority items take decreasing values and sort ahead.
			DataRow[] resourceRows = LocalCache.ResourceCache.Select(
				string.Format("[_State] = {0}", Convert.ToInt32(ResourceState.DownloadWaiting)), "[_DownloadPriority] ASC");
			waitingCount = resourceRows.Length;
			// Rows in DownloadReadiness or Downloading already hold a slot.
			downloadingCount = LocalCache.ResourceCache.Select(
				string.Format("[_State] = {0} OR [_State] = {1}",
				Convert.ToInt32(ResourceState.Downloading), Convert.ToInt32(ResourceState.DownloadReadiness))).Length;
			// Free slots equal five minus the busy rows. For example, with 2 busy rows and 4
			// waiting, i runs 0 to 2 and starts the first three waiting rows. With 5 or more busy
			// rows, nothing starts.
			for (int i = 0; i < 5 - downloadingCount; i++)
			{
				// When fewer rows are waiting than there are free slots, the extra iterations do
				// nothing.
				if (i < resourceRows.Length && resourceRows[i] != null)
				{
					try
					{
						// The root of the save path is used as the drive key, for example "D:\"
						// ("/" on Linux).
						long freeSpace = LocalDeviceManager.Device.DriveDictionary[Path.GetPathRoot(SystemDownloadSetup.CurrentLocalResourceSavePath)].
							DriveInfo.TotalFreeSpace;
						// Below 5,242,880 bytes (5 MiB) free, everything is paused and -1 is
						// returned, even if rows earlier in this loop have already been started. A
						// drive missing from DriveDictionary throws, and the row stays waiting.
						if (freeSpace < 5242880)
						{
							PauseAll();
							JCustomMessageBox.ShowDialog("磁盘空间不足，请清理磁盘空间或更换下载保存路径！", MessageBoxIcon.Error);
							return -1;
						}
						else if (freeSpace <= CustomConvert.ToLong(resourceRows[i]["_FileSize"]) + 5)
						{
							PauseAll();
							JCustomMessageBox.ShowDialog("磁盘空间不足，请清理磁盘空间或更换下载保存路径！", MessageBoxIcon.Error);
							return -1;
						}
						// The row is marked DownloadReadiness before the thread starts. Otherwise a
						// Download call made again before the thread runs would count the row as
						// DownloadWaiting and start it twice.
						SetResourceDownloadState(resourceRows[i].GetResourceID(), ResourceState.DownloadReadiness);
						Thread.Sleep(100);
						Thread downloadThread = new Thread(DownloadThreadStart);
						downloadThread.IsBackground = true;
						// The worker thread receives its own copy of the row, imported into a
						// clone of the cache schema, instead of the shared cache row.
						DataTable clonedDataTable = LocalCache.ResourceCache.Clone();
						clonedDataTable.ImportRow(resourceRows[i]);
						downloadThread.Start(clonedDataTable.Rows[0]);
					}
					catch (Exception ex)
					{
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// 下载线程开始
		/// </summary>
		/// <param name="obj"></param>
		private static void DownloadThreadStart(object obj)
		{
			// The argument is the single copied row that Download passes in.
			DataRow resourceRow = obj as DataRow;
			if (resourceRow == null)
			{
				return;
			}
			try
			{
				long resourceID = resourceRow.GetResourceID();
				string resPath = string.Empty;
				string[] md5Hashs = null;
				string localResourcePath = resourceRow["_LocalResourcePath"].ToString();
				// An empty local path means this is the first run. The target folder is built from
				// the catalog, the address and MD5 list are fetched, and the new path is saved to
				// both the cache and Access.
				if (string.IsNullOrEmpty(localResourcePath))
				{
					int directory2ID = -1;
					string localSavePath = GetLocalResourceDirectory(resourceID, ref directory2ID);
					if (!Directory.Exists(localSavePath))
					{
						Directory.CreateDirectory(localSavePath);
					}
					// With no download address, the item is paused. PauseDownload then calls
					// Download so the next waiting item takes the slot.
					string[] downloadInfo = AccessDataProvider.QueryDownloadInfo(resourceID);
					if (downloadInfo == null)
					{
						PauseDownload(resourceID);
						return;
					}
					// Element 0 is the download address, and element 1 holds the MD5 hashes
					// separated by semicolons.
					resPath = downloadInfo[0];
					md5Hashs = downloadInfo[1].Split(';');
					// The file name is the text after the last '/'. For example, an address ending
					// in /x/lesson.rar gives lesson.rar.
					string fileName = resPath.Substring(resPath.LastIndexOf('/') + 1);
					localResourcePath = Path.Combine(localSavePath, fileName);

					SetLocalResourcePath(resourceID, localResourcePath);
					Dictionary<long, object> updateDictionary = new Dictionary<long, object>();
					updateDictionary.Add(resourceID, localResourcePath);
					AccessDataProvider.DownloadResource_Update((int)DownloadResUpdateType.LocalResourcePath, updateDictionary);
				}
				else
				{
					// A resumed item keeps its earlier local path. Only the address and hashes are
					// fetched again.
					string[] downloadInfo = AccessDataProvider.QueryDownloadInfo(resourceID);
					if (downloadInfo == null)
					{
						PauseDownload(resourceID);
						return;
					}
					resPath = downloadInfo[0];
					md5Hashs = downloadInfo[1].Split(';');
				}
				DownloadResource downloadResource = new DownloadResource(resourceID,
					new Uri(resPath), new FileInfo(localResourcePath), md5Hashs);
				downloadResource.DownloadStateChanged += new EventHandler<GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.EventArguments.DownloadStateEventArgs>(
					resource_DownloadStateChanged);

				// The transfer starts only if the state for this ID is still DownloadReadiness. If
				// PauseAll or a pause ran between Download and this thread, nothing is started.
				if (resourceID.GetResourceState() == ResourceState.DownloadReadiness)
				{
					// Starting the timer here is how a batch begins reporting. Auto shutdown is
					// armed with it.
					downloadingTimer.Start();
					CustomStatusBar.StatusBar.AutoShutdownComputer(true);
					downloadResource.Download();
					SetDownloadResources(downloadResource.ID, downloadResource);
				}
				TableRefresh();
				// A resource flagged with _HASLECTURE "1" also gets a companion archive, fetched
				// apart from the main transfer.
				if (resourceRow["_HASLECTURE"].ToString() == "1")
				{
					//doanload lecture
					string lecturePath = Path.ChangeExtension(Path.ChangeExtension(
						downloadResource.ResourceFile.ResourceFileInfo.FullName, null), null) + "ZYB.rar";
					lecturePath = Path.Combine(Path.Combine(Path.GetDirectoryName(lecturePath),
						Path.GetFileNameWithoutExtension(lecturePath)), Path.GetFileName(lecturePath));
					// An existing folder is taken to mean the companion archive was already
					// fetched, so nothing more is done.
					if (Directory.Exists(Path.GetDirectoryName(lecturePath)))
					{
						return;
					}
					Directory.CreateDirectory(Path.GetDirectoryName(lecturePath));
					string lectureUrl = WebClients.QueryLectureUrl(resourceID.ToString());
					WebClientDownloadFile webClientDownloadFile =
						new WebClientDownloadFile(new Uri(lectureUrl), lecturePath);
					// On completion the archive is decompressed, but the result path is not used.
					webClientDownloadFile.DownloadCompleted += new AsyncCompletedEventHandler(webClientDownloadFile_DownloadCompleted);
					webClientDownloadFile.DownloadAsync();
				}
			}
			catch (Exception ex)
			{
				// A failure before the transfer starts pauses the row, as a missing address does,
				// and the next waiting item is started.
				if (resourceRow.GetResourceID().GetResourceState() == ResourceState.DownloadReadiness)
				{
					PauseDownload(resourceRow.GetResourceID());
				}
			}
		}

		static void webClientDownloadFile_DownloadCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// The handler expects UserState to carry the WebClientDownloadFile, and returns if it
			// does not.
			WebClientDownloadFile webClientDownloadFile = e.UserState as WebClientDownloadFile;
			if (webClientDownloadFile == null)
			{
				return;
			}
			string decompressionPath = string.Empty;
			DecompressionManager.DecompressionFile(webClientDownloadFile.FileFullName,
				ref decompressionPath);
		}

		/// <summary>
		/// 资源下载状态改变事件处理器
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void resource_DownloadStateChanged(object sender, GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.EventArguments.DownloadStateEventArgs e)
		{
			try
			{
				DownloadResource downloadResource = sender as DownloadResource;
				if (downloadResource == null)
				{
					return;
				}
				switch (e.DownloadState)
				{
					// Readiness and Downloading events are only mirrored into the row's _State.
					case ResourceState.DownloadReadiness:
						SetResourceDownloadState(downloadResource.ID, e.DownloadState);
						break;
					case ResourceState.Downloading:
						SetResourceDownloadState(downloadResource.ID, e.DownloadState);
						break;
					case ResourceState.Downloaded:
						// A hash mismatch is reported on a background thread, and completion then
						// goes ahead as normal.
						if (downloadResource.NetMD5Error)
						{
							//资源校验出错，且重下后下载的资源的MD5仍然与网上资源MD5不符，通知多音视频上海主机服务器修改上述消息
							UploadErrorMD5Thread(downloadResource);
						}
						// The transfer is unregistered first, so the timer stops writing progress
						// for it.
						SetDownloadResources(downloadResource.ID, null);
						Dictionary<long, object> updateDictionary = new Dictionary<long, object>();
						string decompressionPath = downloadResource.ResourceFile.ResourceFileInfo.FullName;
						// When DecompressionFile returns true, decompressionPath holds the
						// extracted location. That location replaces the stored path in both the
						// cache and Access.
						if (DecompressionManager.DecompressionFile(downloadResource.ResourceFile.ResourceFileInfo.FullName, ref decompressionPath))
						{
							SetLocalResourcePath(downloadResource.ID, decompressionPath);
							updateDictionary.Add(downloadResource.ID, decompressionPath);
							AccessDataProvider.DownloadResource_Update((int)DownloadResUpdateType.LocalResourcePath,
								updateDictionary);
						}
						// Progress is set to 1 before the Downloaded state is set, because
						// SetResourceDownloadProgress forces the state back to Downloading.
						// Reversing these steps would leave a finished row showing Downloading.
						SetResourceDownloadProgress(downloadResource.ID, 1);
						SetResourceDownloadSpeed(downloadResource.ID, DBNull.Value);

						updateDictionary.Clear();
						// The Downloaded state is persisted before the in-memory row is moved
						// between the Downloading and Downloaded views.
						updateDictionary.Add(downloadResource.ID, Convert.ToInt32(ResourceState.Downloaded));
						AccessDataProvider.DownloadResource_Update((int)DownloadResUpdateType.Finished,
							updateDictionary);
						SetResourceDownloadedState(downloadResource.ID);
						soundPlayer.Play();

						// Automatic copy runs only when it is enabled and a target device is
						// selected. It runs on the UI thread.
						if (SystemDownloadSetup.AutoCopy && CopyManager.CurrentDeviceID != string.Empty)
						{
							jtblResourceInfo.Invoke(new customAction(() =>
							{
								CopyManager.JtblResourceInfo = jtblResourceInfo;
								CopyManager.StartCopy(downloadResource.ID);
							}));
						}
						// The freed slot is handed to the next waiting item.
						Download();
						break;
					case ResourceState.DownloadError:
						// On an error the transfer is stopped and dropped. The row is reset to
						// Null, its partial files are removed, and its database record is deleted,
						// so it can be queued again from scratch.
						if (downloadResources.ContainsKey(downloadResource.ID))
						{
							// Stops the transfer's threads before it is dropped from the live set.
							downloadResources[downloadResource.ID].Pause();
						}
						SetDownloadResources(downloadResource.ID, null);
						SetResourceDownloadSpeed(downloadResource.ID, DBNull.Value);
						SetResourceDownloadErrorState(downloadResource.ID, e.StateMessage);
						AccessDataProvider.DownloadResource_Delete(downloadResource.ID.ToString());
						Application.DoEvents();
						Download();
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
			}
			finally
			{
				TableRefresh();
			}
		}

		/// <summary>
		/// DataGridView刷新
		/// </summary>
		private static void TableRefresh()
		{
			// Called from worker threads, so the repaint is marshalled. Any exception, such as a
			// grid without a handle, is ignored.
			try
			{
				if (jtblResourceInfo != null)
				{
					jtblResourceInfo.Invoke(new customAction(() =>
					{
						jtblResourceInfo.Refresh();
					}));
				}
			}
			catch { }
		}

		/// <summary>
		/// 获取本地资源存放目录
		/// </summary>
		/// <param name="resourceID"></param>
		/// <param name="directory2ID"></param>
		/// <returns></returns>
		private static string GetLocalResourceDirectory(long resourceID, ref int directory2ID)
		{
			// The save path is concatenated directly with the placeholder, so it needs a trailing
			// separator for the result to be a subfolder.
			string localSavePath = SystemDownloadSetup.CurrentLocalResourceSavePath + "{0}";
			object[] arrayValues = null;
			string dir = string.Empty;
			// The catalog cache is used when it is loaded. Otherwise the catalog entry is queried
			// from Access.
			if (LocalCache.CatalogCache == null)
			{
				DataTable resourceDirectory = AccessDataProvider.GetDirectoryTable(resourceID);
				if (resourceDirectory == null || resourceDirectory.Rows.Count == 0)
				{
					// Resources with no catalog entry are saved under the fixed fallback folder
					// name.
					return string.Format(localSavePath, "其他");
				}
				// The directory2ID out value is set here, but DownloadThreadStart does not use it.
				directory2ID = CustomConvert.ToInt(resourceDirectory.Rows[0]["_Directory2"]);
				arrayValues = resourceDirectory.Rows[0].ItemArray;
			}
			else
			{
				DataRow[] resourceRows = LocalCache.CatalogCache.Select(string.Format("_ResourceID = {0}", resourceID));
				if (resourceRows == null || resourceRows.Length == 0)
				{
					return string.Format(localSavePath, "其他");
				}
				directory2ID = CustomConvert.ToInt(resourceRows[0]["_Directory2"]);
				arrayValues = resourceRows[0].ItemArray;
			}
			// ItemArray[0] is looked up as the module ID, and items 1 to 3 as directory level IDs.
			// Each name found adds one path segment.
			DataRow moduleRow = LocalCache.ModuleNameCache.Rows.Find(arrayValues[0]);
			if (moduleRow != null)
			{
				dir += moduleRow["_Name"] + "\\";
			}
			for (int i = 1; i < 4; i++)
			{
				if (!string.IsNullOrEmpty(arrayValues[i].ToString()))
				{
					moduleRow = LocalCache.DirectoryNameCache.Rows.Find(arrayValues[i]);
					if (moduleRow != null)
					{
						string tempDir = moduleRow["_Name"] + "\\";
						// A segment is skipped only when the path so far is exactly that one
						// segment. For example, a module "Math\" followed by a level "Math\" gives
						// Math\ rather than Math\Math\.
						if (!dir.Equals(tempDir))
						{
							dir += tempDir;
						}
					}
				}
			}
			if (string.IsNullOrEmpty(dir))
			{
				return string.Format(localSavePath, "其他");
			}
			// Characters invalid in folder names, but the separator, are replaced with 'E' so
			// that CreateDirectory does not throw on catalog names.
			char[] invalidPath = Path.GetInvalidFileNameChars();
			for (int i = 0; i < invalidPath.Length; i++)
			{
				if (invalidPath[i] != '\\')
					dir = dir.Replace(invalidPath[i], 'E');
			}
			// For example, a save path ending in a separator plus "Math\Algebra\" gives a folder
			// nested two levels under it.
			return string.Format(localSavePath, dir);
		}

		/// <summary>
		/// 全部暂停
		/// </summary>
		public static void PauseAll()
		{
			// Error rows are paused too. Downloaded and Null rows are left alone.
			DataRow[] downloadResRows = LocalCache.ResourceCache.Select(
				string.Format("[_State] = {0} OR [_State] = {1} OR [_State] = {2} OR [_State] = {3}",
				Convert.ToInt32(ResourceState.DownloadWaiting), Convert.ToInt32(ResourceState.Downloading),
				Convert.ToInt32(ResourceState.DownloadReadiness), Convert.ToInt32(ResourceState.Error)));
			foreach (DataRow resourceRow in downloadResRows)
			{
				Pause(resourceRow.GetResourceID());
			}
			// Zeroing the counters lets the timer's next empty tick stop the batch. PauseAll does
			// not call Download, so nothing restarts.
			waitingCount = 0;
			downloadingCount = 0;
		}

		/// <summary>
		/// 暂停
		/// </summary>
		/// <param name="resourceID"></param>
		private static void Pause(long resourceID)
		{
			// Pause does not call Download. The batch methods call Download once after their loop
			// instead.
			if (downloadResources.ContainsKey(resourceID))
			{
				downloadResources[resourceID].Pause();
			}
			SetDownloadResources(resourceID, null);
			SetResourceDownloadState(resourceID, ResourceState.DownloadPause);
			SetResourceDownloadSpeed(resourceID, DBNull.Value);
			// Once no live transfer remains, the batch is treated as stopped by the user, so the
			// timer will not shut the computer down.
			if (downloadResources.Count == 0)
			{
				isAutoShutPC = false;
			}
		}

		/// <summary>
		/// 暂停下载
		/// </summary>
		/// <param name="resourceID"></param>
		private static void PauseDownload(long resourceID)
		{
			if (downloadResources.ContainsKey(resourceID))
			{
				downloadResources[resourceID].Pause();
			}
			SetDownloadResources(resourceID, null);
			SetResourceDownloadState(resourceID, ResourceState.DownloadPause);
			SetResourceDownloadSpeed(resourceID, DBNull.Value);
			if (downloadResources.Count == 0)
			{
				isAutoShutPC = false;
			}
			// Unlike Pause, this advances the queue at once so another waiting item can use the
			// freed slot.
			Download();
		}

		/// <summary>
		/// 暂停下载
		/// </summary>
		/// <param name="dataGridViewRow"></param>
		public static void PauseDownload(DataGridViewRow dataGridViewRow, string comeFromFlag)
		{
			if (dataGridViewRow == null)
			{
				return;
			}
			// The column that holds the state is named by the caller through comeFromFlag.
			ResourceState resState = (ResourceState)CustomConvert.ToUInt(dataGridViewRow.Cells[comeFromFlag].Value);
			long resID = dataGridViewRow.GetResourceID();
			switch (resState)
			{
				case ResourceState.DownloadWaiting:
				case ResourceState.DownloadReadiness:
				case ResourceState.Downloading:
				case ResourceState.Error:
					PauseDownload(resID);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// 暂停选中的资源下载
		/// </summary>
		public static void MultiSelectPauseDownload()
		{
			// Only selected rows in an active state are paused. Unselected waiting rows can still
			// fill the freed slots when Download runs afterwards.
			List<DataRow> selectedResources = SelectResource.GetSelectedRows(jtblResourceInfo);
			for (int i = 0; i < selectedResources.Count; i++)
			{
				if (selectedResources[i] == null)
				{
					continue;
				}
				ResourceState resState = ResourceState.Null;
				try
				{
					resState = (ResourceState)CustomConvert.ToUInt(selectedResources[i]["_State"]);
				}
				catch
				{
					continue;
				}
				long resID = selectedResources[i].GetResourceID();
				switch (resState)
				{
					case ResourceState.DownloadWaiting:
					case ResourceState.DownloadReadiness:
					case ResourceState.Downloading:
					case ResourceState.Error:
						Pause(resID);
						break;
					default:
						break;
				}
			}
			Download();
		}

		/// <summary>
		/// 暂停选中的资源下载
		/// </summary>
		public static void MultiSelectPauseDownloading()
		{
			// Every selected row is paused with no state check, so a finished or idle row is also
			// set to DownloadPause.
			List<DataRow> selectedResources = SelectResource.GetSelectedRows(jtblResourceInfo);
			for (int i = 0; i < selectedResources.Count; i++)
			{
				if (selectedResources[i] == null)
				{
					continue;
				}
				long resID = 0;
				try
				{
					resID = selectedResources[i].GetResourceID();
				}
				catch
				{
					continue;
				}
				Pause(resID);
			}
			Download();
		}

		/// <summary>
		/// 删除资源文件
		/// </summary>
		/// <param name="fileName"></param>
		private static void DeleteResourceFile(string fileName, bool hasLecture)
		{
			try
			{
				if (string.IsNullOrEmpty(fileName))
				{
					return;
				}
				// A path with an extension is treated as a file. A path without one is treated as
				// a folder, such as an extracted directory, and is removed recursively after its
				// attributes are reset.
				if (Path.HasExtension(fileName))
				{
					if (File.Exists(fileName))
					{
						FileInfo file = new FileInfo(fileName);
						file.Attributes = FileAttributes.Normal;
						File.Delete(fileName);
					}
				}
				else
				{
					if (Directory.Exists(fileName))
					{
						CommonUtilities.SetDirectoryAttributes(fileName, FileAttributes.Normal);
						Directory.Delete(fileName, true);
					}
				}
				// Also removes the side files named after the path with .downloading and .dat
				// appended.
				string downloadingFileName = fileName + ".downloading";
				CopyFile.DeleteFile(downloadingFileName);
				downloadingFileName = fileName + ".dat";
				CopyFile.DeleteFile(downloadingFileName);
				if (hasLecture)
				{
					// Removes the companion folder, which is the path without its extension
					// followed by ZYB, as built in DownloadThreadStart.
					fileName = Path.Combine(Path.GetDirectoryName(fileName),
						Path.GetFileNameWithoutExtension(fileName)) + "ZYB";
					if (Directory.Exists(fileName))
					{
						Directory.Delete(fileName, true);
					}
				}
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// 删除资源文件
		/// </summary>
		/// <param name="dataGridViewRow"></param>
		public static void DeleteResourceFile(DataGridViewRow dataGridViewRow, string comeFromFlag)
		{
			if (dataGridViewRow == null)
			{
				return;
			}
			ResourceState resState = (ResourceState)CustomConvert.ToUInt(dataGridViewRow.Cells[comeFromFlag].Value);
			long resID = dataGridViewRow.GetResourceID();
			DataRow resourceRow = LocalCache.ResourceCache.Rows.Find(resID);

			bool hasLecture = resourceRow.HasLecture();
			// Binding is suspended while rows change, then reset afterwards, so the grid rebinds
			// once.
			jtblResourceInfo.BindingSource.SuspendBinding();
			switch (resState)
			{
				case ResourceState.DownloadWaiting:
				case ResourceState.DownloadReadiness:
				case ResourceState.Downloaded:
				case ResourceState.DownloadPause:
				case ResourceState.Error:
				case ResourceState.Copied:
					DeleteResourceFile(CustomConvert.ToString(resourceRow["_LocalResourcePath"]), hasLecture);
					SetResourceDeleteState(resID);
					break;
				case ResourceState.Downloading:
					// A running transfer is paused first so its files can be deleted. DoEvents
					// lets pending UI messages run in between.
					Pause(resID);
					Application.DoEvents();
					DeleteResourceFile(CustomConvert.ToString(resourceRow["_LocalResourcePath"]), hasLecture);
					SetResourceDeleteState(resID);
					break;
				default:
					//读取资源文件异常状态
					break;
			}
			jtblResourceInfo.BindingSource.ResetBindings(false);
			// The Access record is deleted for every state, including states that the switch
			// ignored.
			AccessDataProvider.DownloadResource_Delete(resID.ToString());
		}

		/// <summary>
		/// 删除资源文件
		/// </summary>
		public static void DeleteResourceFile(DataRow dataRow, long resourceID)
		{
			if (dataRow == null)
			{
				return;
			}
			bool hasLecture = dataRow.HasLecture();
			ResourceState resState = (ResourceState)CustomConvert.ToUInt(dataRow["_State"]);
			// Unlike the grid overload, this one touches neither binding nor Access, and Copied
			// rows fall to the default branch.
			switch (resState)
			{
				case ResourceState.DownloadWaiting:
				case ResourceState.DownloadReadiness:
				case ResourceState.Downloaded:
				case ResourceState.DownloadPause:
				case ResourceState.Error:
					DeleteResourceFile(CustomConvert.ToString(dataRow["_LocalResourcePath"]), hasLecture);
					SetResourceDeleteState(resourceID);
					break;
				case ResourceState.Downloading:
					Pause(resourceID);
					Application.DoEvents();
					DeleteResourceFile(CustomConvert.ToString(dataRow["_LocalResourcePath"]), hasLecture);
					SetResourceDeleteState(resourceID);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// 删除选中的资源文件
		/// </summary>
		public static void MultiSelectDeleteResourceFile()
		{
			List<DataRow> selectedResources = SelectResource.GetSelectedRows(jtblResourceInfo);
			if (selectedResources == null || selectedResources.Count == 0)
			{
				return;
			}
			// The grid's name selects the dialog. In the downloading view, files are always
			// deleted. In the downloaded view, AdditionalOption1 decides whether local files are
			// removed or only the records.
			if (jtblResourceInfo.Name == "jTableDownloading")
			{
				if (DialogResult.OK == JCustomMessageBox.ShowDialog("是否清除本文件下载？", MessageBoxIcon.Question))
					{
						Application.DoEvents();
						WaitingHelper.Start("正在删除", jtblResourceInfo.FindForm());
						MultiSelectDeleteResourceFile(selectedResources, true);
						WaitingHelper.End();
					}
			}
			else if (jtblResourceInfo.Name == "jTableDownloaded")
			{
				if (DialogResult.OK == JCustomMessageBox.ShowDeleteResourceDialog())
				{
					Application.DoEvents();
					WaitingHelper.Start("正在删除", jtblResourceInfo.FindForm());
					if (JCustomMessageBox.AdditionalOption1)
					{
						MultiSelectDeleteResourceFile(selectedResources, true);
					}
					else
					{
						MultiSelectDeleteResourceFile(selectedResources, false);
					}
					WaitingHelper.End();
				}
			}
		}

		/// <summary>
		/// 删除选中的资源文
		/// </summary>
		/// <param name="dataRows"></param>
		/// <param name="isDeleteLocalFile"></param>
		public static void MultiSelectDeleteResourceFile(List<DataRow> dataRows, bool isDeleteLocalFile)
		{
			try
			{
				string resIDs = string.Empty;
				jtblResourceInfo.BindingSource.SuspendBinding();
				foreach (DataRow resourceRow in dataRows)
				{
					ResourceState resState = ResourceState.Null;
					try
					{
						resState = (ResourceState)CustomConvert.ToUInt(resourceRow["_State"]);
					}
					catch
					{
						continue;
					}
					long resID = resourceRow.GetResourceID();
					bool hasLecture = resourceRow.HasLecture();
					// Null rows match no case and are skipped. Every listed state resets the row
					// and queues its ID for the database delete.
					switch (resState)
					{
						case ResourceState.DownloadWaiting:
						case ResourceState.DownloadReadiness:
						case ResourceState.Downloaded:
						case ResourceState.DownloadPause:
						case ResourceState.Error:
						case ResourceState.DownloadError:
						case ResourceState.Manual:
						case ResourceState.Copied:
						case ResourceState.Copying:
						case ResourceState.Expired:
						case ResourceState.InvalidHardwareKey:
							if (isDeleteLocalFile)
							{
								DeleteResourceFile(CustomConvert.ToString(resourceRow["_LocalResourcePath"]),
									hasLecture);
							}
							SetResourceDeleteState(resID);
							resIDs += resID.ToString() + ",";
							break;
						case ResourceState.Downloading:
							Pause(resID);
							Application.DoEvents();
							if (isDeleteLocalFile)
							{
								DeleteResourceFile(CustomConvert.ToString(resourceRow["_LocalResourcePath"]),
									hasLecture);
							}
							SetResourceDeleteState(resID);
							resIDs += resID.ToString() + ",";
							break;
					}
				}
				jtblResourceInfo.BindingSource.ResetBindings(false);
				jtblResourceInfo.Invalidate();
				if (resIDs.Length > 0)
				{
					// IDs are joined with commas and the trailing comma is dropped. For example,
					// 12 and 34 become "12,34".
					AccessDataProvider.DownloadResource_Delete(resIDs.Substring(0, resIDs.Length - 1));
				}
				// Download refills any slots freed by deleting running or preparing items.
				Download();
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// 设置资源下载状态
		/// </summary>
		/// <param name="resourceID"></param>
		/// <param name="attributeValue"></param>
		public static void SetResourceDownloadState(long resourceID, object attributeValue)
		{
			resourceID.SetResourceAttributeValue("_State", attributeValue);
		}

		/// <summary>
		/// 设置正在下载的资源集合
		/// </summary>
		/// <param name="resource"></param>
		private static void SetDownloadResources(long downloadResourceID, DownloadResource downloadResource)
		{
			// At most one entry per id is kept. The add check uses Count <= 5, so the set can
			// reach six entries. Worker threads, state changes and the timer change the set, one
			// at a time.
			lock (downloadResources)
			{
				if (downloadResource != null)
				{
					if (!downloadResources.ContainsKey(downloadResourceID) && downloadResources.Count <= 5)
					{
						downloadResources.Add(downloadResourceID, downloadResource);
					}
				}
				else
				{
					if (downloadResources.ContainsKey(downloadResourceID))
					{
						downloadResources.Remove(downloadResourceID);
					}
				}
			}
		}

		/// <summary>
		/// 设置资源下载完成状态
		/// </summary>
		/// <param name="resourceID"></param>
		private static void SetResourceDownloadedState(long resourceID)
		{
			resourceID.SetResourceAttributeValue("_State", ResourceState.Downloaded);

			// Table 0 is the current view. A finished row is removed from the Downloading view, or
			// copied from the cache into the Downloaded view if it is not there yet.
			if (LocalCache.CurrentDataSet.Tables[0] != null)
			{
				DataRow dataRow = LocalCache.CurrentDataSet.Tables[0].Rows.Find(resourceID);
				if (dataRow != null)
				{
					if (LocalCache.CurrentDataSet.Tables[0].TableName == "Downloading")
					{
						// Called from transfer event threads, so the view change is marshalled to
						// the grid.
						jtblResourceInfo.Invoke(new customAction(() =>
						{
							jtblResourceInfo.BindingSource.SuspendBinding();
							dataRow.Delete();
							jtblResourceInfo.BindingSource.ResetBindings(true);
						}));
					}
				}
				else
				{
					if (LocalCache.CurrentDataSet.Tables[0].TableName == "Downloaded")
					{
						DataRow resourceDataRow = LocalCache.ResourceCache.Rows.Find(resourceID);
						jtblResourceInfo.Invoke(new customAction(() =>
						{
							jtblResourceInfo.BindingSource.SuspendBinding();
							LocalCache.CurrentDataSet.Tables[0].ImportRow(resourceDataRow);
							jtblResourceInfo.BindingSource.ResetBindings(true);
						}));
					}
				}
			}
		}

		/// <summary>
		/// 设置资源删除下载时的状态
		/// </summary>
		/// <param name="resourceID"></param>
		private static void SetResourceDeleteState(long resourceID)
		{
			string stateFlag = "_State";
			string progressFlag = "_Progress";
			DataRow resourceRow = null;
			// The cache row returns to the never-downloaded state, with progress 0 and no local
			// path, so it can be queued again as a new item.
			resourceRow = LocalCache.ResourceCache.Rows.Find(resourceID);
			if (resourceRow != null)
			{
				resourceRow[stateFlag] = ResourceState.Null;
				resourceRow[progressFlag] = 0;
				resourceRow["_LocalResourcePath"] = "";
			}
			if (LocalCache.CurrentDataSet.Tables[0] != null)
			{
				// The row is also taken out of whichever view is current.
				DataRow dataRow = LocalCache.CurrentDataSet.Tables[0].Rows.Find(resourceID);
				if (dataRow != null)
				{
					jtblResourceInfo.Invoke(new customAction(() =>
					{
						LocalCache.CurrentDataSet.Tables[0].Rows.Remove(dataRow);
					}));
				}
			}
		}

		/// <summary>
		/// 设置资源下载出错状态
		/// </summary>
		/// <param name="resourceID"></param>
		public static void SetResourceDownloadErrorState(long resourceID, string stateMessage)
		{
			string stateFlag = "_State";
			DataRow resourceRow = null;
			if (LocalCache.ResourceCache != null)
			{
				resourceRow = LocalCache.ResourceCache.Rows.Find(resourceID);
				if (resourceRow != null)
				{
					// The row is reset to Null and its partial files, side files and companion
					// folder are removed.
					resourceRow[stateFlag] = ResourceState.Null;
					bool hasLecture = resourceRow.HasLecture();
					DeleteResourceFile(CustomConvert.ToString(resourceRow["_LocalResourcePath"]), hasLecture);
				}
			}
			if (LocalCache.CurrentDataSet != null)
			{
				for (int i = 0; i < LocalCache.CurrentDataSet.Tables.Count; i++)
				{
					if (LocalCache.CurrentDataSet.Tables[i] != null)
					{
						resourceRow = LocalCache.CurrentDataSet.Tables[i].Rows.Find(resourceID);
						if (resourceRow != null)
						{
							// If the current view's first table is the Downloading view, the row
							// is deleted there. Otherwise only its state is set to Null.
							if (LocalCache.CurrentDataSet.Tables[0].TableName == "Downloading")
							{
								jtblResourceInfo.Invoke(new customAction(() =>
								{
									jtblResourceInfo.BindingSource.SuspendBinding();
									resourceRow.Delete();
									jtblResourceInfo.BindingSource.ResetBindings(true);
								}));
							}
							else
							{
								resourceRow[stateFlag] = ResourceState.Null;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 设置本地资源存放路径
		/// </summary>
		/// <param name="resourceID"></param>
		/// <param name="localResourcePath"></param>
		private static void SetLocalResourcePath(long resourceID, string localResourcePath)
		{
			resourceID.SetResourceAttributeValue("_LocalResourcePath", localResourcePath);
		}

		/// <summary>
		/// 设置资源下载进度
		/// </summary>
		/// <param name="resourceID"></param>
		/// <param name="progressValue"></param>
		private static void SetResourceDownloadProgress(long resourceID, double progressValue)
		{
			// Every progress update also forces the state back to Downloading. Do not call this
			// after marking an item Downloaded or DownloadPause.
			resourceID.SetResourceAttributeValue("_Progress", progressValue);
			resourceID.SetResourceAttributeValue("_State", ResourceState.Downloading);
		}

		/// <summary>
		/// 设置下载速度
		/// </summary>
		/// <param name="resourceID"></param>
		/// <param name="downloadSpeed"></param>
		private static void SetResourceDownloadSpeed(long resourceID, object downloadSpeed)
		{
			resourceID.SetResourceAttributeValue("_DownloadSpeed", downloadSpeed);
		}

		/// <summary>
		/// 设置资源下载优先级
		/// </summary>
		/// <param name="dataGridViewRow"></param>
		public static void SetResourceDownloadPriority(DataGridViewRow dataGridViewRow, int high_low)
		{
			// The new priority only changes the order when Download next selects waiting rows.
			long resID = dataGridViewRow.GetResourceID();

			// Download starts the smallest priority first. 1 moves the item behind all others by
			// taking a new maximum; 2 moves it ahead of all others by taking a new minimum. Any
			// other value leaves the priority unchanged. The new value is not persisted here.
			if (high_low == 1)    //低优先级
			{
				resID.SetResourceAttributeValue("_DownloadPriority", ++DownloadManager.downloadPriorities[0]);
			}
			else if (high_low == 2)   //高优先级
			{
				resID.SetResourceAttributeValue("_DownloadPriority", --DownloadManager.downloadPriorities[1]);
			}
		}

		/// <summary>
		/// 新建线程上传校验错误的MD5值
		/// </summary>
		/// <param name="downloadResource">下载资源</param>
		private static void UploadErrorMD5Thread(DownloadResource downloadResource)
		{
			// The upload runs on a background thread so the state-change handler is not blocked by
			// the web call.
			Thread thread = new Thread(new ThreadStart(() =>
			{
				string md5Hashs = "";
				// The hashes are joined with no separator before being sent with the local MAC and
				// resource ID.
				for (int i = 0; i < downloadResource.MD5Hashs.Length; i++)
				{
					md5Hashs += downloadResource.MD5Hashs[i];
				}
				LMWebServices.UploadErrorMd5Info(Computer.LocalMac, downloadResource.ID.ToString(), md5Hashs);
			}));
			thread.IsBackground = true;
			thread.Start();
		}
	}
}
