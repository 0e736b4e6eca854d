using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using Xunit;

namespace GARSAVO.LM.Tests
{
    [Collection("Server stand-in")]
    public class InstallerDownloaderTests
    {
        public InstallerDownloaderTests(ServerStandIn server)
        {
            TestEnvironment.Init();
        }

        /// <summary>
        /// Runs LMAutoUpdater from a copy of the install folder with the given
        /// arguments, until it ends; returns the copy's folder. The started installer writes to
        /// hostprograms.log there.
        /// </summary>
        private static string Run(string arguments)
        {
            string dir = TestEnvironment.CopyInstall();
            ProcessStartInfo info = new ProcessStartInfo("mono", "LMAutoUpdater.exe " + arguments);
            info.WorkingDirectory = dir;
            info.UseShellExecute = false;
            info.EnvironmentVariables["GARSAVO_HOSTLOG"] = Path.Combine(dir, "hostprograms.log");
            using (Process process = Process.Start(info))
            {
                Assert.True(process.WaitForExit(60000));
            }
            return dir;
        }

        private static string Url(string name)
        {
            return "http://127.0.0.1:" + ServerStandIn.Port + "/installer/" + name;
        }

        [Fact]
        public void DownloadsTheInstallerStartsItAndEnds()
        {
            string dir = Run(Url("LMSetup.exe") + " 新版本说明");
            string log = Path.Combine(dir, "hostprograms.log");
            Assert.True(TestEnvironment.WaitFor(() => File.Exists(log)), "installer started");

            Assert.Equal(new FileInfo(Path.Combine(ServerStandIn.Directory, "files", "installer", "LMSetup.exe")).Length, new FileInfo(Path.Combine(dir, "LMTmp.exe")).Length);
            Assert.StartsWith("LMSetup " + dir, File.ReadAllText(log));
        }

        [Fact]
        public void AnAddressTheServerLacksIsToldWithTheAddressStartsNothingAndEnds()
        {
            // Run in this process (the program ends with Application.Exit: tests/run gives this class
            // a process of its own), so that its error box can be seen and closed as a user closes it.
            string url = Url("missing.exe");
            string log = TestEnvironment.TempFile("hostprograms.log");
            System.Environment.SetEnvironmentVariable("GARSAVO_HOSTLOG", log);
            Thread updater = new Thread(() => Assembly.LoadFrom(Path.Combine(TestEnvironment.InstallDir, "LMAutoUpdater.exe")).EntryPoint.Invoke(null, new object[] { new[] { url } }));
            updater.SetApartmentState(ApartmentState.STA);
            updater.Start();
            // Its Main makes the box on its own thread before it shows its window.
            Assert.True(TestEnvironment.WaitFor(() => Application.OpenForms.Count > 0));
            Assert.True(TestEnvironment.WaitFor(() => JCustomMessageBox.jCustomMessageBox.Visible), "error box shown");
            Assert.Contains(url, JCustomMessageBox.jCustomMessageBox.messageText);
            JCustomMessageBox.jCustomMessageBox.Invoke(new MethodInvoker(JCustomMessageBox.jCustomMessageBox.Close));
            Assert.True(updater.Join(60000));

            // The download is started only when it is longer than nothing.
            string installer = Path.Combine(Application.StartupPath, "LMTmp.exe");
            Assert.False(File.Exists(installer) && new FileInfo(installer).Length > 0);
            Assert.False(File.Exists(log));
        }
    }
}
