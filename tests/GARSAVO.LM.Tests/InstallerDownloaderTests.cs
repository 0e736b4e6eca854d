using System.Diagnostics;
using System.IO;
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
        public void AnAddressTheServerLacksStartsNothingAndEnds()
        {
            string dir = Run(Url("missing.exe"));

            // The download is started only when it is longer than nothing.
            string installer = Path.Combine(dir, "LMTmp.exe");
            Assert.False(File.Exists(installer) && new FileInfo(installer).Length > 0);
            Assert.False(File.Exists(Path.Combine(dir, "hostprograms.log")));
        }
    }
}
