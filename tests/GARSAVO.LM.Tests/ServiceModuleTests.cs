using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZTable;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns;
using GARSAVO.LM.Controls.ExtendedControls.ZCheckBox;
using GARSAVO.LM.Devices.USBDevices;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.ServiceAuxiliaryModules.Search;
using GARSAVO.LM.ServiceAuxiliaryModules.Search.EventArguments;
using GARSAVO.LM.ServiceAuxiliaryModules.SelectedResourceInfo;
using GARSAVO.LM.ServiceAuxiliaryModules.SystemSetup;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.UploadMachineInfomation;
using GARSAVO.LM.Utilities.Helpers;
using GARSAVO.LM.WebServices;
using Microsoft.Win32;
using Xunit;

namespace GARSAVO.LM.Tests
{
    /// <summary>
    /// Being in the same xUnit collection as ProgramTests, these tests share the one ServerStandIn
    /// fixture and are not run in parallel with those tests.
    /// </summary>
    [Collection("Server stand-in")]
    public class ServiceModuleTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so Init runs before each one; the server
        /// parameter only makes the fixture start first.
        /// </summary>
        public ServiceModuleTests(ServerStandIn server)
        {
            TestEnvironment.Init();
        }

        /// <summary>
        /// Clicks a control as the mouse would: the skinned buttons are not selectable, so PerformClick
        /// does nothing on them.
        /// </summary>
        private class Clicker : Control
        {
            public void ClickOn(Control control)
            {
                // InvokeOnClick is protected on Control, which is why this subclass exists; it
                // raises the target's Click directly, with no need for focus or selectability.
                InvokeOnClick(control, EventArgs.Empty);
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searching all children reaches controls nested in panels; Single throws when the
            // name is missing or repeated, and the cast throws when the type differs, so a renamed
            // control fails here rather than later as a null.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Shows the form, lets its Load run and fails on any exception that reached the message loop.</summary>
        private static void Open(Form form)
        {
            List<Exception> errors = new List<Exception>();
            ThreadExceptionEventHandler onError = (sender, e) => errors.Add(e.Exception);
            // The handler is attached only around Show and DoEvents, and removed in finally, so
            // exceptions from later tests never land in this list.
            Application.ThreadException += onError;
            try
            {
                form.Show();
                // Pumps the messages that Show queued, so work posted to the loop has run before
                // the caller's checks.
                Application.DoEvents();
            }
            finally
            {
                Application.ThreadException -= onError;
            }
            Assert.Empty(errors);
        }

        [Fact]
        public void SettingsDialogShowsTheSavedSettingsAndSavesItsOwnOnOk()
        {
            string ini = Path.Combine(LMSysEnvironment.StartupPath, "Config", "CurrentInfo.ini");
            // The whole ini text is kept so the finally block can put back exactly what the test
            // overwrote.
            string saved = File.ReadAllText(ini);
            // Path.GetDirectoryName drops the trailing separator; one is appended because the
            // assertions compare the ini and combo texts against these exact strings.
            string current = Path.GetDirectoryName(TestEnvironment.TempFile("x")) + Path.DirectorySeparatorChar;
            string other = Path.GetDirectoryName(TestEnvironment.TempFile("x")) + Path.DirectorySeparatorChar;
            // A new user's registry has no Run key yet.
            const string Run = @"Software\Microsoft\Windows\CurrentVersion\Run";
            RegistryKey runKey = Registry.CurrentUser.OpenSubKey(Run);
            // All is true for an empty key too: values {GARSAVOLearningManager} or none delete the
            // key, while {GARSAVOLearningManager, another entry} keep it, so another program's
            // entries are never removed.
            if (runKey != null && runKey.GetValueNames().All(name => name == "GARSAVOLearningManager"))
            {
                Registry.CurrentUser.DeleteSubKeyTree(Run);
            }
            try
            {
                INIFileHelper.Write("SystemSetup", "AutoCopy", "True", ini);
                // Seeding other as the current save path lets the test check that, once current is
                // chosen, other moves into OtherResourceSavePath.
                INIFileHelper.Write("SystemSetup", "CurrentLocalResourceSavePath", other, ini);
                using (SystemSetup first = new SystemSetup())
                {
                    Open(first);
                    Assert.True(Find<JCheckBox>(first, "jchkAutoCopy").Checked);
                    Assert.False(Find<JCheckBox>(first, "jchkAutoDownload").Checked);
                    Assert.True(Find<RadioButton>(first, "jrdoMinimized").Checked);

                    Find<JCheckBox>(first, "jchkAutoCopy").Checked = false;
                    Find<JCheckBox>(first, "jchkAutoDownload").Checked = true;
                    Find<JCheckBox>(first, "jchkAutoStartup").Checked = true;
                    Find<RadioButton>(first, "jrdoExitApp").Checked = true;
                    ComboBox paths = Find<ComboBox>(first, "cmbCurrentResourceSavePath");
                    // As the folder button adds a chosen folder.
                    paths.Items.Add(current);
                    // The item is added before the text is set so the combo holds both paths, as
                    // after a folder choice.
                    paths.Text = current;
                    new Clicker().ClickOn(Find<Control>(first, "jcbtnOK"));
                    // A click on OK saves and hides the dialog; Visible false shows the handler
                    // reached its end.
                    Assert.False(first.Visible);
                }

                Assert.Equal("False", INIFileHelper.GetStringKeyValue("SystemSetup", "AutoCopy", ini));
                Assert.Equal("True", INIFileHelper.GetStringKeyValue("SystemSetup", "AutoDownload", ini));
                Assert.Equal("True", INIFileHelper.GetStringKeyValue("SystemSetup", "AutoStartup", ini));
                // Turning AutoStartup on writes a Run value whose command line ends in the
                // argument 1.
                Assert.EndsWith(" 1", (string)Registry.CurrentUser.OpenSubKey(Run).GetValue("GARSAVOLearningManager"));
                Assert.Equal("True", INIFileHelper.GetStringKeyValue("SystemSetup", "ExitApp", ini));
                Assert.Equal(current, INIFileHelper.GetStringKeyValue("SystemSetup", "CurrentLocalResourceSavePath", ini));
                Assert.Equal(other + "@#@#", INIFileHelper.GetStringKeyValue("SystemSetup", "OtherResourceSavePath", ini));

                using (SystemSetup second = new SystemSetup())
                {
                    Open(second);
                    Assert.False(Find<JCheckBox>(second, "jchkAutoCopy").Checked);
                    Assert.True(Find<JCheckBox>(second, "jchkAutoDownload").Checked);
                    Assert.True(Find<JCheckBox>(second, "jchkAutoStartup").Checked);
                    Assert.True(Find<RadioButton>(second, "jrdoExitApp").Checked);
                    ComboBox paths = Find<ComboBox>(second, "cmbCurrentResourceSavePath");
                    // The read-back list puts the current path first and the former one after it.
                    Assert.Equal(new object[] { current, other }, paths.Items.Cast<object>());
                    Assert.Equal(current, paths.Text);
                }
            }
            finally
            {
                // Runs even when an assertion failed, so the Run entry and the seeded ini values
                // never leak into later tests.
                SystemGeneralSetup.SetAutoStartup(false);
                File.WriteAllText(ini, saved);
            }
        }

        /// <summary>The caches as the program's start loads them (DataLayerTests).</summary>
        private static void LoadCaches()
        {
            // Model 1 named H6 selects which rows the Load calls below take from the databases.
            LMSysEnvironment.CurrentModelID = 1;
            LMSysEnvironment.CurrentModelName = "H6";
            string databases = LMSysEnvironment.LocalEnvironmentDirectory + "Databases";
            Directory.CreateDirectory(databases);
            string copy = Path.Combine(databases, "DownloadedResources.EDBC");
            // The database is copied only if absent, so a second call in the same run keeps the
            // earlier copy and any rows written to it.
            if (!File.Exists(copy))
            {
                File.Copy(Path.Combine(LMSysEnvironment.StartupPath, @"Databases\DownloadedResources.EDBC"), copy);
            }
            Assert.True(LocalCache.LoadGSPST("Basics"));
            Assert.True(LocalCache.LoadModuleName("Resources"));
            Assert.True(LocalCache.LoadDirectoryName("Resources"));
            Assert.True(LocalCache.LoadCatalog("Resources"));
            // Its result is not checked, unlike the Load calls around it.
            LocalCache.LoadCurrentMCGSPT();
            Assert.True(LocalCache.LoadResource("Resources"));
            // Teacher name -> ids, as LoadResourceManager (008) fills it from the teacher cache.
            LocalCache.TeacherDictionary.Clear();
            foreach (DataRow teacher in LocalCache.TeacherCache.Rows)
            {
                string name = teacher["_NAME"].ToString();
                // Teachers sharing a name collect their ids with commas: rows (1, 王丽) then (7, 王丽)
                // give 王丽 → "1,7".
                LocalCache.TeacherDictionary[name] = LocalCache.TeacherDictionary.ContainsKey(name) ? LocalCache.TeacherDictionary[name] + "," + teacher["_ID"] : teacher["_ID"].ToString();
            }
        }

        /// <summary>Types the text into the header's search box and presses the search button.</summary>
        private static List<SearchTextEventArgs> Search(string text)
        {
            List<SearchTextEventArgs> raised = new List<SearchTextEventArgs>();
            EventHandler<SearchTextEventArgs> onSearch = (sender, e) => raised.Add(e);
            // The handler is attached before the click so the event raised by the search button is
            // captured, and detached in finally so later searches do not fill this list.
            SearchManager.SearchTextChange += onSearch;
            try
            {
                using (Form form = new Form())
                using (SearchView view = new SearchView())
                {
                    form.Controls.Add(view);
                    form.Show();
                    Find<TextBox>(view, "searchBox").Text = text;
                    new Clicker().ClickOn(Find<Control>(view, "jcbSearch"));
                }
            }
            finally
            {
                SearchManager.SearchTextChange -= onSearch;
            }
            // The tests call Single on this list, so each search must raise exactly one event.
            return raised;
        }

        [Fact]
        public void SearchByWordsFillsTheCurrentDataSetWithNameAndTeacherMatches()
        {
            LoadCaches();

            // 王丽 is teacher 1 (Basics); 测试卷 is part of a name.
            SearchTextEventArgs e = Search("测试卷 王丽").Single();

            Assert.Equal("测试卷 王丽", e.SearchContent);
            Assert.Equal(SearchCriteria.SearchText, e.LastSearchCriteria);
            // A search replaces CurrentDataSet with one named "Search" whose first table holds the
            // hits.
            Assert.Equal("Search", LocalCache.CurrentDataSet.DataSetName);
            DataRow[] found = LocalCache.CurrentDataSet.Tables[0].Select();
            Assert.Contains(found, r => r["_NAME"].ToString().Contains("测试卷"));
            Assert.Contains(found, r => Convert.ToInt32(r["_TEACHERID"]) == 1);
            // Each row must match at least one word: by name for 测试卷 or by teacher id 1 for 王丽.
            Assert.All(found, r => Assert.True(r["_NAME"].ToString().Contains("测试卷") || Convert.ToInt32(r["_TEACHERID"]) == 1));
        }

        [Fact]
        public void SearchByIsbnFindsTheBooksResources()
        {
            LoadCaches();

            // Thirteen digits are taken as an ISBN rather than as words.
            SearchTextEventArgs e = Search("9787107312345").Single();

            // The box shows the number in the ISBN's groups.
            Assert.Equal("978-7-107312-34-5", e.SearchContent);
            Assert.Equal(SearchCriteria.ISBN, e.LastSearchCriteria);
            // Sorting by _ID in Select makes the order stable, so exactly resources 3001 and 3003
            // are expected.
            Assert.Equal(new[] { 3001L, 3003L }, LocalCache.CurrentDataSet.Tables[0].Select("", "_ID").Select(r => Convert.ToInt64(r["_ID"])));
        }

        [Fact]
        public void CheckBoxHelpersMarkTheRowsThatTheOperationsTake()
        {
            DataTable data = new DataTable();
            data.Columns.Add("_ID", typeof(long));
            data.Columns.Add("_Check", typeof(string));
            // The key lets rows be found by id; the check column holds the strings "1" and "0",
            // matching TrueValue and FalseValue below.
            data.PrimaryKey = new[] { data.Columns["_ID"] };
            for (long id = 1; id <= 3; id++)
            {
                data.Rows.Add(id, "0");
            }
            JTable table = new JTable { AutoGenerateColumns = false, AllowUserToAddRows = false, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            table.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewTextBoxColumn { Name = "clmID", DataPropertyName = "_ID", Visible = false },
                new JTabelCheckBoxColumn { Name = "clmCheck", DataPropertyName = "_Check", TrueValue = "1", FalseValue = "0" } });
            JCheckBox selectAll = new JCheckBox();
            using (Form form = new Form())
            {
                form.Controls.Add(table);
                form.Controls.Add(selectAll);
                table.DataSource = data;
                form.Show();
                Application.DoEvents();
                // Binding can leave a row selected, and GetSelectedRows also takes selected rows,
                // so the selection is cleared before counting checked ones.
                table.ClearSelection();

                SelectResource.SelectAllRows(table);
                Assert.Equal(new[] { "1", "1", "1" }, data.Rows.Cast<DataRow>().Select(r => (string)r["_Check"]));
                // With all three checked, every DataRow is returned in table order.
                Assert.Equal(data.Rows.Cast<DataRow>(), SelectResource.GetSelectedRows(table));
                Assert.Equal("1", table.Rows[2].Cells[1].Value);

                SelectResource.ClearSelectedAllRows(table);
                Assert.Empty(SelectResource.GetSelectedRows(table));

                // A click on a row's box checks it; the grid's selected row is taken as well.
                SelectResource.ClickJTableCheckBoxCell(table, selectAll, new DataGridViewCellEventArgs(1, 1));
                table.Rows[2].Selected = true;
                Assert.Equal(new[] { data.Rows[1], data.Rows[2] }, SelectResource.GetSelectedRows(table));
                Assert.False(selectAll.Checked);

                SelectResource.ClickJTableCheckBoxCell(table, selectAll, new DataGridViewCellEventArgs(1, 0));
                SelectResource.ClickJTableCheckBoxCell(table, selectAll, new DataGridViewCellEventArgs(1, 2));
                // Rows 0, 1 and 2 are now all checked, which sets the select-all box.
                Assert.True(selectAll.Checked);
                // A second click on row 1 toggles it back to "0" and clears the select-all box.
                SelectResource.ClickJTableCheckBoxCell(table, selectAll, new DataGridViewCellEventArgs(1, 1));
                Assert.Equal("0", data.Rows[1]["_Check"]);
                Assert.False(selectAll.Checked);

                // The Manager variants also take the DataTable and set every row's _Check in the
                // data.
                SelectResource.SelectAllRowsManager(table, data);
                Assert.All(data.Rows.Cast<DataRow>(), r => Assert.Equal("1", r["_Check"]));
                SelectResource.ClearSelectedAllRowsManager(table, data);
                Assert.All(data.Rows.Cast<DataRow>(), r => Assert.Equal("0", r["_Check"]));
            }
        }

        [Fact]
        public void PluggedH6UploadsItsSerialAndLearningTimesToTheServer()
        {
            TestEnvironment.LoadModels();
            LMWebServices.ServiceUrl = "http://127.0.0.1:" + ServerStandIn.Port + "/";
            LMSysEnvironment.CurrentModelID = 1;
            // The device volume lives in the media folder named by the ini, where the listener
            // looks for it.
            string mediaFolder = INIFileHelper.GetStringKeyValue("Devices", "MediaFolder", Path.Combine(LMSysEnvironment.StartupPath, "Config\\CurrentInfo.ini"));
            string volume = Path.Combine(mediaFolder, "H6SYSTEM");
            string log = Path.Combine(ServerStandIn.Directory, "logs", "uploads.log");
            try
            {
                // The README's plug command.
                CopyFolder(Path.Combine(TestEnvironment.InstallDir, "..", "stubs", "device", "H6SYSTEM"), volume);
                USBListener.Monitor();
                USBDevice device = null;
                Stopwatch watch = Stopwatch.StartNew();
                // Polls every 100 ms for up to 15 seconds; TryGetValue leaves device null while
                // the key is missing, which keeps the loop going.
                while (device == null && watch.Elapsed < TimeSpan.FromSeconds(15))
                {
                    Thread.Sleep(100);
                    USBDeviceManager.UsbDevices.TryGetValue("BBK_H6", out device);
                }
                Assert.NotNull(device);

                // The log holds the uploads of earlier runs too: only what this one adds counts.
                int before = File.Exists(log) ? File.ReadAllText(log).Length : 0;
                GARSAVOUpLoadConsumer.UpLoadMachineInfo(device);

                // {model alias, serial number, subject:sessions:minutes;...} from the device's files.
                string expected = "\tUploadMachineInfo\tH6\t61003187\t语文:2:60;数学:1:30";
                // Polls until the new part of the log holds the tab-separated record of alias,
                // serial and per-subject sessions and minutes.
                Assert.True(TestEnvironment.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Substring(before).Contains(expected), 15), "uploaded");
            }
            finally
            {
                // Removes the copied volume whether or not the upload check passed.
                Directory.Delete(volume, true);
            }
        }

        private static void CopyFolder(string source, string destination)
        {
            // The destination is created first, so an empty source folder still yields an empty
            // copy.
            Directory.CreateDirectory(destination);
            foreach (string file in Directory.GetFiles(source))
            {
                // Overwrite is true, so copying onto an earlier copy of the volume does not fail.
                File.Copy(file, Path.Combine(destination, Path.GetFileName(file)), true);
            }
            foreach (string folder in Directory.GetDirectories(source))
            {
                // Recurses into each subfolder, rebuilding the same tree under the destination.
                CopyFolder(folder, Path.Combine(destination, Path.GetFileName(folder)));
            }
        }
    }
}
