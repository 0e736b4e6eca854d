using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZCustomListView;
using GARSAVO.LM.Controls.CustomControls.ZGridView.ZTextGridView;
using GARSAVO.LM.Controls.CustomControls.ZGridView.ZTextGridView.EventArguments;
using GARSAVO.LM.Controls.CustomControls.ZTable;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using GARSAVO.LM.DownloadZone.App.View.LearningResource;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.GradeSelection;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.PublisherSelection;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassificationTable;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassificationTable.EventArguments;
using GARSAVO.LM.DownloadZone.Core.Download;
using GARSAVO.LM.DownloadZone.Core.LoadResource;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.ServiceAuxiliaryModules.SystemSetup;
using GARSAVO.LM.SysEnvironments.LMSys;
using Xunit;
using static GARSAVO.LM.Tests.TestEnvironment;

namespace GARSAVO.LM.Tests
{
    /// <summary>
    /// The learning page (007 LearningResourceView) on a shown form, driven as a user drives it: a grade
    /// from the grade menu, a module of the list, a classification, a publisher, then the cells of the
    /// resource lists. The program's data and the main form that the managers report to are those of
    /// ManagerTests; each test has its own page.
    /// </summary>
    [Collection("Server stand-in")]
    public class LearningPageTests : IDisposable
    {
        private static readonly TimeSpan Bound = TimeSpan.FromSeconds(60);

        private Form form;
        private LearningResourceView view;
        /// <summary>How often the classification rows were rebuilt (each choice ends with one).</summary>
        private int classified;

        public LearningPageTests(ServerStandIn server)
        {
            TestEnvironment.Init();
            ManagerTests.Start();
            LMSysEnvironment.CurrentModelID = 1;
            LMSysEnvironment.CurrentModelName = "H6";
            LMSysEnvironment.CurrentGradeID = 1;
            LoadResourceManager.SelectModels(1);

            // On the main form's UI thread, as the program has one: under Mono, the windows of a
            // second UI thread race the first thread's message loop.
            ManualResetEvent shown = new ManualResetEvent(false);
            ManagerTests.OnUi(() =>
            {
                Form page = new Form { ClientSize = new Size(1024, 600) };
                LearningResourceView learning = new LearningResourceView { Dock = DockStyle.Fill };
                page.Controls.Add(learning);
                Find<ResourceClassificationControl>(learning).Single().ResourceClassificationControlClick += delegate { classified++; };
                page.Shown += delegate { shown.Set(); };
                form = page;
                view = learning;
                page.Show();
            });
            Assert.True(shown.WaitOne(Bound));
            // What the layout does when the learning page is shown.
            OnUi(() => view.AddPublisherOrTable());
        }

        public void Dispose()
        {
            // The view stays subscribed to the static GradeChanged; other tests choose grades too.
            FieldInfo gradeChanged = typeof(LoadResourceManager).GetField("GradeChanged", BindingFlags.Static | BindingFlags.NonPublic);
            foreach (Delegate handler in ((Delegate)gradeChanged.GetValue(null)).GetInvocationList().Where(d => d.Target == view))
            {
                gradeChanged.SetValue(null, Delegate.Remove((Delegate)gradeChanged.GetValue(null), handler));
            }
            form.BeginInvoke(new MethodInvoker(form.Close));
        }

        [Fact]
        public void ChoosingAGradeModuleClassificationAndPublisherShowsTheirResourceList()
        {
            ChooseGrade(1);
            ChooseModule(3);
            ChooseModule(1);
            ChooseSubject("数学");
            ChoosePublisher("人教版");

            // One list item for each chapter table of the catalogue, with the resource rows of that table.
            List<ResourceClassificationListItem> items = OnUi(() => Find<ResourceClassificationListItem>(view).ToList());
            Assert.Equal(LocalCache.CurrentDataSet.Tables.Count, items.Count);
            Assert.Equal(new long[] { 3002, 3006 }, OnUi(() => items.SelectMany(item => Resources(Table(item))).OrderBy(id => id).ToList()));
            Assert.True(OnUi(() => items.All(item => item.Visible && item.Height > 0)));
        }

        [Fact]
        public void TheOperationCellQueuesADownloadAndASecondClickPausesIt()
        {
            string ini = Path.Combine(LMSysEnvironment.StartupPath, "Config", "CurrentInfo.ini");
            string settings = File.ReadAllText(ini);
            try
            {
                SystemDownloadSetup.CurrentLocalResourceSavePath = Path.GetDirectoryName(TestEnvironment.TempFile("x")) + Path.DirectorySeparatorChar;
                ChooseGrade(1);
                ChooseModule(1);
                ChooseSubject("语文");
                ChoosePublisher("人教版");

                // 3003 is the large video: the second click comes while it is still on its way.
                JTable table = OnUi(() => Find<ResourceClassificationListItem>(view).Select(Table).Single(t => Resources(t).Contains(3003)));
                // As a list bound anew leaves it: the row holds the current cell, and no row is selected.
                OnUi(() => { table.CurrentCell = Row(table, 3003).Cells["clmOperation"]; table.ClearSelection(); });
                ClickCell(table, "clmOperation", 3003);
                uint queued = StateOf(3003);
                Assert.Contains(queued, new[] { (uint)ResourceState.DownloadWaiting, (uint)ResourceState.DownloadReadiness, (uint)ResourceState.Downloading });
                ClickCell(table, "clmOperation", 3003);
                Assert.True(WaitFor(() => StateOf(3003) == (uint)ResourceState.DownloadPause), "paused");
                // The row shows the state it is in.
                Assert.Equal((uint)ResourceState.DownloadPause, OnUi(() => Convert.ToUInt32(Row(table, 3003).Cells["clmOperation"].Value)));
            }
            finally
            {
                DownloadManager.PauseAll();
                File.WriteAllText(ini, settings);
            }
        }

        [Fact]
        public void TheIntroCellRaisesTheResourcesIntro()
        {
            ChooseGrade(1);
            ChooseModule(1);
            ChooseSubject("数学");
            ChoosePublisher("人教版");

            ResourceClassificationListEventArgs raised = null;
            OnUi(() => Find<ResourceClassificationTableControl>(view).Single().ResourceClassificationListClick += (sender, e) => raised = e);
            JTable table = OnUi(() => Find<ResourceClassificationListItem>(view).Select(Table).Single(t => Resources(t).Contains(3002)));
            ClickCell(table, "clmContentSummary", 3002);

            Assert.NotNull(raised);
            Assert.Equal(LocalCache.ResourceCache.Rows.Find(3002)["_INTRO"].ToString(), raised.Intro);
            Assert.Equal(OnUi(() => table.RectangleToScreen(table.GetCellDisplayRectangle(table.Columns["clmContentSummary"].Index, Row(table, 3002).Index, false))), raised.RRectangle);
        }

        /// <summary>Search results as SearchManager leaves them: a set of resource rows.</summary>
        private static DataSet Results(params long[] ids)
        {
            DataTable table = LocalCache.ResourceCache.Clone();
            foreach (long id in ids)
            {
                table.ImportRow(LocalCache.ResourceCache.Rows.Find(id));
            }
            DataSet results = new DataSet();
            results.Tables.Add(table);
            return results;
        }

        [Fact]
        public void ASearchAfterARowOfALongerResultWasChosenShowsItsOwnResults()
        {
            OnUi(() => { LocalCache.CurrentDataSet = Results(3001, 3002, 3003, 3005, 3010); view.SearchResource("1"); });
            JTable table = OnUi(() => Find<JTable>(view).Single(t => t.Name == "jtblResourceTable"));
            ClickCell(table, "clmName", 3010);

            OnUi(() => { LocalCache.CurrentDataSet = Results(3001, 3003); view.SearchResource("978-7-107312-34-5"); });
            Assert.EndsWith("找到相关资料2条", OnUi(() => Find<Label>(view).Single(l => l.Name == "lblSearchResult").Text));
            Assert.Equal(new long[] { 3001, 3003 }, OnUi(() => Resources(table)));
        }

        /// <summary>The grade menu's choice, as it reaches the page.</summary>
        private void ChooseGrade(int gradeId)
        {
            int before = classified;
            OnUi(() => Call(view.gradeSelectionView, typeof(GradeSelectionView), "OnGradeSelected",
                new JTextGridViewItemEventArgs(new JTextGridViewItem { ID = gradeId })));
            // The modules of the grade are listed and the current one is chosen again.
            Assert.True(WaitFor(() => classified > before), "modules");
        }

        /// <summary>A press on the module's item of the list (the current module does not react).</summary>
        private void ChooseModule(int moduleId)
        {
            if (LocalCache.CurrentModuleID == moduleId)
            {
                return;
            }
            int before = classified;
            OnUi(() => Press(Find<JCustomListItem>(view).Single(item => item.ID == moduleId)));
            Assert.True(WaitFor(() => classified > before), "module");
        }

        /// <summary>A press on the subject's item of the classification rows (the current one does not react).</summary>
        private void ChooseSubject(string name)
        {
            if (LocalCache.CurrentSubjectIDS == LocalCache.SubjectDictionary[name].IDS)
            {
                return;
            }
            int before = classified;
            OnUi(() => Press(Find<ResourceClassificationItem>(view).Single(item => item.IDS == LocalCache.SubjectDictionary[name].IDS)));
            Assert.True(WaitFor(() => classified > before), "classification");
        }

        /// <summary>A click on the publisher's button; the list is rebuilt from the new resource set.</summary>
        private void ChoosePublisher(string name)
        {
            ResourceClassificationTableControl lists = OnUi(() => Find<ResourceClassificationTableControl>(view).Single());
            DataSet before = OnUi(() => lists.DataSource);
            OnUi(() =>
            {
                PublisherSelectionItem item = Find<PublisherSelectionItem>(view).Single(p => p.PublisherName == name);
                Call(Find<Button>(item).Single(), typeof(Control), "OnClick", EventArgs.Empty);
            });
            Assert.True(WaitFor(() => OnUi(() => lists.DataSource != before && lists.Visible)), "resource list");
        }

        private static void Press(Control control)
        {
            Call(control, typeof(Control), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Call(control, typeof(Control), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        /// <summary>A mouse click in the middle of the resource's cell of that column.</summary>
        private void ClickCell(JTable table, string column, long id)
        {
            OnUi(() =>
            {
                Rectangle cell = table.GetCellDisplayRectangle(table.Columns[column].Index, Row(table, id).Index, false);
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                Call(table, typeof(Control), "OnMouseDown", click);
                Call(table, typeof(Control), "OnMouseUp", click);
                Call(table, typeof(Control), "OnClick", click);
                Call(table, typeof(Control), "OnMouseClick", click);
            });
        }

        private static JTable Table(ResourceClassificationListItem item)
        {
            return Find<JTable>(item).Single();
        }

        private static DataGridViewRow Row(JTable table, long id)
        {
            return table.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt64(r.Cells["clmID"].Value) == id);
        }

        /// <summary>The resources that a list shows (its rows without the chapter headings).</summary>
        private static List<long> Resources(JTable table)
        {
            return table.Rows.Cast<DataGridViewRow>().Where(r => !Convert.ToString(r.Cells["clmName"].Value).StartsWith("$"))
                .Select(r => Convert.ToInt64(r.Cells["clmID"].Value)).ToList();
        }

        private static IEnumerable<T> Find<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T found in Find<T>(child))
                {
                    yield return found;
                }
            }
        }

        private static void Call(Control control, Type declaring, string method, EventArgs e)
        {
            declaring.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        private void OnUi(Action action)
        {
            OnUi(() => { action(); return 0; });
        }

        /// <summary>Runs on the page's thread, bounded.</summary>
        private T OnUi<T>(Func<T> function)
        {
            IAsyncResult result = form.BeginInvoke(function);
            Assert.True(result.AsyncWaitHandle.WaitOne(Bound), "UI thread");
            return (T)form.EndInvoke(result);
        }
    }
}
