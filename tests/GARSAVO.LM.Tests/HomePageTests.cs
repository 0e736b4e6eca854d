using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GARSAVO.LM.AppAuxiliaryModules.MainFormAuxiliaryModules;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using GARSAVO.LM.Controls.ExtendedControls.ZButton;
using GARSAVO.LM.Controls.ExtendedControls.ZCheckBox;
using GARSAVO.LM.Controls.ExtendedControls.ZComboBox;
using GARSAVO.LM.Controls.ExtendedControls.ZLabel;
using GARSAVO.LM.DownloadZone.App.View;
using GARSAVO.LM.DownloadZone.App.View.HomePage;
using GARSAVO.LM.DownloadZone.App.View.HomePage.BoutiqueFocus;
using GARSAVO.LM.DownloadZone.App.View.HomePage.GuessResource;
using GARSAVO.LM.DownloadZone.Core.LoadResource;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Models;
using GARSAVO.LM.ServiceAuxiliaryModules.FloatingForm;
using GARSAVO.LM.ServiceAuxiliaryModules.SystemSetup;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.WebServices;
using Xunit;
using static GARSAVO.LM.Tests.TestEnvironment;

namespace GARSAVO.LM.Tests
{
    /// <summary>
    /// The home page of the download zone (007 HomePageView) on a form of its own, built after the
    /// program's data is loaded and started as DownloadZoneLayout.UsbMonitor starts it. The H6 (model 1),
    /// first grade, as the shipped settings have it.
    /// </summary>
    [Collection("Server stand-in")]
    public class HomePageTests
    {
        private static readonly TimeSpan Bound = TimeSpan.FromSeconds(60);
        private static readonly string Ini = Path.Combine(LMSysEnvironment.StartupPath, "Config", "CurrentInfo.ini");
        /// <summary>The guess recommendations' download records (008 RecommandManager).</summary>
        private static readonly string Records = Application.StartupPath + @"\Config\GuessRecommand.INI";

        private static Form form;
        private static HomePageView home;

        public HomePageTests(ServerStandIn server)
        {
            TestEnvironment.Init();
            Start();
            LMSysEnvironment.CurrentGradeID = 1;
            if (LMSysEnvironment.CurrentModelID != 1)
            {
                // As DownloadZoneLayout does when a machine of another model arrives.
                OnUi(() =>
                {
                    LMSysEnvironment.CurrentModelID = 1;
                    LMSysEnvironment.CurrentModelName = "H6";
                    home.LoadCurrentMachineResource(1);
                    home.modelSelectionView.ShowModel();
                });
                Assert.True(WaitFor(() => home.isGuessEnd), "guesses reloaded");
            }
        }

        /// <summary>
        /// Once per process: the program's data (per-user download database, models, caches of the
        /// current model), then a form holding the status bar, the floating window and the home page;
        /// once it is shown, the first load as the layout's UsbMonitor starts it.
        /// </summary>
        private static void Start()
        {
            if (form != null)
            {
                return;
            }
            ManagerTests.LoadData();
            // Other test classes load other models into the shared caches.
            LoadResourceManager.SelectModels(1);
            Directory.CreateDirectory(Path.GetDirectoryName(Records.Replace('\\', '/')));

            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                Form window = new Form();
                window.ClientSize = new System.Drawing.Size(1022, 578);
                if (CustomStatusBar.StatusBar == null)
                {
                    CustomStatusBar.StatusBar = new CustomStatusBar();
                    window.Controls.Add(CustomStatusBar.StatusBar);
                }
                if (FloatingForm.FloatingWindow == null)
                {
                    FloatingForm.FloatingWindow = new FloatingForm(window);
                }
                home = new HomePageView();
                home.Dock = DockStyle.Fill;
                window.Controls.Add(home);
                window.Shown += delegate
                {
                    home.InitializeSystemTimer();
                    shown.Set();
                };
                form = window;
                Application.Run(window);
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.WaitOne(Bound));
            Assert.True(WaitFor(() => home.isGuessEnd), "first guess load");
        }

        private static void OnUi(Action action)
        {
            form.Invoke(new MethodInvoker(() => action()));
        }

        private static T OnUi<T>(Func<T> func)
        {
            T result = default(T);
            OnUi(() => { result = func(); });
            return result;
        }

        private static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T inner in All<T>(child))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>The banner's items (name and module) in the dot strip, in order.</summary>
        private static List<string> Banner()
        {
            return OnUi(() => All<BoutiqueFocusItem>(home).Select(i => i.Text + "=" + i.ModuleID).ToList());
        }

        [Fact]
        public void TheHomePageShowsTheBannerOfTheCurrentModelAndTheGuesses()
        {
            Assert.True(home.isGuessEnd);
            // Config\RecommendModel.xml, model 1: its three pictures were found.
            Assert.Equal(new[] { "同步学习=1", "名师辅导=2", "考试测评=3" }, Banner());
            Assert.True(OnUi(() => All<PictureBox>(home).Single(p => p.Name == "pctBoutiqueFocusFace").Visible));

            // Guesses for the first grade of the H6: items with their resources.
            List<GuessResourceItem> guesses = OnUi(() => All<GuessResourceItem>(home).ToList());
            Assert.NotEmpty(guesses);
            Assert.All(guesses, g => Assert.NotEmpty(g.ContentList));
            List<int> shown = guesses.SelectMany(g => g.ContentList).Select(s => s.SourceId).ToList();
            Assert.All(shown, id => Assert.NotNull(LocalCache.ResourceCache.Rows.Find(id)));
            // The catalogue's last module (课外工具, 100) is guessed whole: its dictionary.
            Assert.Contains(3009, shown);
        }

        [Fact]
        public void DownloadingAGuessQueuesItsCheckedResources()
        {
            string settings = File.ReadAllText(Ini);
            string records = File.Exists(Records) ? File.ReadAllText(Records) : null;
            try
            {
                SystemDownloadSetup.CurrentLocalResourceSavePath = Path.GetDirectoryName(TestEnvironment.TempFile("x")) + Path.DirectorySeparatorChar;
                List<int> others = null;
                OnUi(() =>
                {
                    // The guess that offers the dictionary (3009): only it stays checked, then its download button.
                    GuessResourceItem item = All<GuessResourceItem>(home).First(g => g.ContentList.Any(s => s.SourceId == 3009));
                    foreach (GuessResourceSubitem subitem in item.ContentList.Where(s => s.SourceId != 3009))
                    {
                        All<JCheckBox>(subitem).Single().Checked = false;
                    }
                    others = item.ContentList.Select(s => s.SourceId).Where(id => id != 3009).ToList();
                    // A click (the button is not selectable, so PerformClick does nothing).
                    JCustomButton download = All<JCustomButton>(item).Single(b => b.Name == "jcbtnDownload");
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(download, new object[] { EventArgs.Empty });
                });
                // Queued (DownloadWaiting) or already further on.
                Assert.NotEqual((uint)ResourceState.Null, StateOf(3009));
                Assert.All(others, id => Assert.Equal((uint)ResourceState.Null, StateOf(id)));
                Assert.True(WaitFor(() => StateOf(3009) == (uint)ResourceState.Downloaded), "downloaded");
                // The download is recorded for later guesses.
                Assert.True(WaitFor(() => File.Exists(Records) && File.ReadAllText(Records) != records), "recorded");
            }
            finally
            {
                File.WriteAllText(Ini, settings);
                if (records == null)
                {
                    File.Delete(Records);
                }
                else
                {
                    File.WriteAllText(Records, records);
                }
            }
        }

        [Fact]
        public void AGuessSynopsisShowsInThePopupUntilThePointerLeavesIt()
        {
            JRichMessageView popup = OnUi(() => All<JRichMessageView>(home).Single());
            JLable synopsis = OnUi(() =>
            {
                GuessResourceSubitem subitem = All<GuessResourceSubitem>(home).First(s => s.SourceId == 3009);
                home.Controls.OfType<Panel>().Single().ScrollControlIntoView(subitem);
                return All<JLable>(subitem).Single(l => l.Text == "简介");
            });
            // The pointer on "简介", and a click.
            OnUi(() =>
            {
                Cursor.Position = synopsis.PointToScreen(new System.Drawing.Point(synopsis.Width / 2, synopsis.Height / 2));
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(synopsis, new object[] { EventArgs.Empty });
            });
            Assert.True(OnUi(() => popup.Visible));
            Assert.Equal("说明：常用英汉词汇约 3000 条，适合各年级。", OnUi(() => popup.rtbSynopsis.Text));
            // Once the pointer leaves, the pointer watch closes it.
            OnUi(() => Cursor.Position = form.PointToScreen(new System.Drawing.Point(form.ClientSize.Width - 5, 5)));
            Assert.True(WaitFor(() => !OnUi(() => popup.Visible)), "closed");
        }

        [Fact]
        public void ChoosingAModelSwitchesTheCurrentModelAndItsHomePage()
        {
            JComboBox models = OnUi(() => All<JComboBox>(home.modelSelectionView).Single());
            try
            {
                OnUi(() => models.SelectedItem = models.Items.Cast<Model>().Single(m => m.ID == 2));
                Assert.Equal(2, LMSysEnvironment.CurrentModelID);
                Assert.Equal("H7", LMSysEnvironment.CurrentModelName);
                // The caches now hold the H7's catalogue, and its home page is loaded again.
                Assert.NotNull(LocalCache.CatalogCache.Select("[_CATALOGID] = 201").FirstOrDefault());
                Assert.Null(LocalCache.CatalogCache.Select("[_CATALOGID] = 101").FirstOrDefault());
                Assert.Equal(new[] { "同步学习=1", "名师辅导=2", "课外工具=100" }, Banner());
                Assert.True(WaitFor(() => home.isGuessEnd), "guesses of the H7");
            }
            finally
            {
                OnUi(() => models.SelectedItem = models.Items.Cast<Model>().Single(m => m.ID == 1));
                Assert.True(WaitFor(() => home.isGuessEnd), "guesses of the H6");
            }
            Assert.Equal(1, LMSysEnvironment.CurrentModelID);
            Assert.Equal(new[] { "同步学习=1", "名师辅导=2", "考试测评=3" }, Banner());
        }
    }
}
