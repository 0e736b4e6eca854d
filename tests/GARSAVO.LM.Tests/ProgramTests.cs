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

        private static string CopyInstall()
        {
            string install = Path.GetDirectoryName(TempFile("x"));
            foreach (string file in Directory.GetFiles(InstallDir, "*", SearchOption.AllDirectories).Where(f => !f.StartsWith(Path.Combine(InstallDir, "mono"))))
            {
                string target = Path.Combine(install, file.Substring(InstallDir.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            return install;
        }

        private static void UpdateDatabases(string install)
        {
            using (Process update = Process.Start(new ProcessStartInfo("mono", "GARSAVO.LM.DBUpdate.exe") { WorkingDirectory = install, UseShellExecute = false }))
            {
                Assert.True(update.WaitForExit(60000));
            }
        }

        [Fact]
        public void AtItsStartTheProgramFetchesTheUpdaterAndStartsIt()
        {
            string install = CopyInstall();
            // The updated files as 002 ships them, a version behind the server's; no updater yet.
            foreach (string name in new[] { "Config/UpdateList.xml", "Readme_update.txt", "Docs/update_note.txt" })
            {
                File.Copy(Path.Combine(InstallDir, "..", "002_GARSAVOLMAutoUpdater", name), Path.Combine(install, name), true);
            }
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
            UpdateDatabases(install);
            Assert.Null(LocalCache.ResourceCache.Rows.Find(3011L));
            File.WriteAllText(config, online);
            UpdateDatabases(install);
            Assert.True(WaitFor(() => LocalCache.ResourceCache.Rows.Find(3011L) != null), "reloaded");
        }
    }
}
