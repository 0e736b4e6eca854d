using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GARSAVO.LM.DownloadZone.Core.LoadResource;
using GARSAVO.LM.LMMainForm;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.SysEnvironments.LMSys;
using Xunit;
using static GARSAVO.LM.Tests.TestEnvironment;

namespace GARSAVO.LM.Tests
{
    /// <summary>
    /// The main program's start (018 Program.Main, started by command: no splash) on a copy of the
    /// install: as a process, which fetches the updater into its own folder; on a thread of this
    /// process, whose caches the tests can read.
    /// </summary>
    [Collection("Server stand-in")]
    public class ProgramTests
    {
        public ProgramTests(ServerStandIn server)
        {
            TestEnvironment.Init();
        }

        [Fact]
        public void AtItsStartTheProgramFetchesTheUpdaterAndStartsIt()
        {
            // The updated files a version behind the server's; no updater yet.
            string install = CopyInstall(true);
            File.Delete(Path.Combine(install, "GARSAVO.LM.AutoUpdater.exe"));
            ProcessStartInfo info = new ProcessStartInfo("mono", "GARSAVOLearningManager.exe 2") { WorkingDirectory = install, UseShellExecute = false };
            info.EnvironmentVariables["XDG_DATA_HOME"] = install;
            using (Process program = Process.Start(info))
            {
                try
                {
                    // The started updater downloads what the server holds newer.
                    Assert.True(WaitFor(() => File.Exists(Path.Combine(install, "Readme_update.txt.bbkt"))), "updater ran");
                }
                finally
                {
                    program.Kill();
                    foreach (Process updater in Process.GetProcessesByName("GARSAVO.LM.AutoUpdater"))
                    {
                        updater.Kill();
                    }
                }
            }
        }

        [Fact]
        public void TheRunningProgramReloadsItsCachesWhenTheDatabaseUpdaterIsDone()
        {
            string install = CopyInstall();
            LMSysEnvironment.StartupPath = install;
            Thread main = new Thread(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "2" } }));
            main.IsBackground = true;
            main.SetApartmentState(ApartmentState.STA);
            main.Start();

            Assert.True(WaitFor(() => LoadResourceManager.resourcesManualResetEvent == null && Application.OpenForms.OfType<MainForm>().Any()), "started");
            // A run while the server is away brings nothing; the next one brings the server's new
            // resource, without a restart.
            string config = Path.Combine(install, "GARSAVO.LM.DBUpdate.exe.config");
            string online = File.ReadAllText(config);
            File.WriteAllText(config, online.Replace(":" + ServerStandIn.Port + "/", ":1/"));
            RunToEnd(install, "GARSAVO.LM.DBUpdate.exe");
            Assert.Null(LocalCache.ResourceCache.Rows.Find(3011L));
            File.WriteAllText(config, online);
            RunToEnd(install, "GARSAVO.LM.DBUpdate.exe");
            Assert.True(WaitFor(() => LocalCache.ResourceCache.Rows.Find(3011L) != null), "reloaded");
        }
    }
}
