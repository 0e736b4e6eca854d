using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using GARSAVO.LM.AutoUpdater.Common;
using Microsoft.CSharp;
using Xunit;

namespace GARSAVO.LM.Tests
{
    /// <summary>
    /// The updater GARSAVO.LM.AutoUpdater (002) against the server stand-in, whose update list
    /// (stubs/server/files/update/UpdateList.xml) holds version 3.0.1 of Readme_update.txt and
    /// Docs/update_note.txt; the install ships 3.0.0. The updater works in its program folder
    /// (Application.StartupPath, which in the test process is the test host's), so it runs as a
    /// process in a copy of the install.
    /// </summary>
    [Collection("Server stand-in")]
    public class AutoUpdaterTests
    {
        private static readonly XmlSerializer LocalList = new XmlSerializer(typeof(List<LocalFile>));

        public AutoUpdaterTests(ServerStandIn server)
        {
            TestEnvironment.Init();
        }

        private static Process Start(string dir, string program)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", program);
            info.WorkingDirectory = dir;
            info.UseShellExecute = false;
            return Process.Start(info);
        }

        /// <summary>The local list of the copy; null while the updater is writing it.</summary>
        private static List<LocalFile> Records(string dir)
        {
            try
            {
                using (FileStream stream = File.OpenRead(Path.Combine(dir, "Config", "UpdateList.xml")))
                {
                    return (List<LocalFile>)LocalList.Deserialize(stream);
                }
            }
            catch (System.InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the updater until its download is complete (the downloaded files wait to be put in
        /// place: the window shows "立即重启"), then ends it.
        /// </summary>
        private static void Download(string dir, int files)
        {
            using (Process updater = Start(dir, "GARSAVO.LM.AutoUpdater.exe"))
            {
                for (int i = 0; i < 300 && (Records(dir) ?? new List<LocalFile>()).Count(r => r.IsNeedUpdate) < files; i++)
                {
                    Thread.Sleep(100);
                }
                Assert.False(updater.HasExited);
                updater.Kill();
                updater.WaitForExit();
            }
            Assert.Equal(files, Records(dir).Count(r => r.IsNeedUpdate));
        }

        [Fact]
        public void UpdateListPicksOnlyTheFilesWhoseVersionDiffers()
        {
            string dir = TestEnvironment.CopyInstall(true);
            List<LocalFile> records = Records(dir);
            records.Single(r => r.Path == "Readme_update.txt").LastVer = "3.0.1";
            using (FileStream stream = File.Create(Path.Combine(dir, "Config", "UpdateList.xml")))
            {
                LocalList.Serialize(stream, records);
            }

            Download(dir, 1);

            Assert.True(File.Exists(Path.Combine(dir, "Docs", "update_note.txt.bbkt")));
            Assert.False(File.Exists(Path.Combine(dir, "Readme_update.txt.bbkt")));
        }

        /// <summary>
        /// Download, then what "立即重启" does once the main program is closed (AutoUpdater.UpdateFiles,
        /// run by a small program in the copy), then a second run of the updater, which ends by
        /// itself with nothing to do.
        /// </summary>
        [Fact]
        public void DownloadedFilesArePutInPlaceAndASecondRunFindsNothing()
        {
            string dir = TestEnvironment.CopyInstall(true);
            CompilerParameters parameters = new CompilerParameters(new[] { Path.Combine(dir, "GARSAVO.LM.AutoUpdater.exe") }, Path.Combine(dir, "UpdateFiles.exe"));
            parameters.GenerateExecutable = true;
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "static class UpdateFiles { static void Main() { new GARSAVO.LM.AutoUpdater.AutoUpdater().UpdateFiles(); } }");
            Assert.Empty(compiled.Errors);

            Download(dir, 2);
            using (Process updateFiles = Start(dir, "UpdateFiles.exe"))
            {
                Assert.True(updateFiles.WaitForExit(30000));
                Assert.Equal(0, updateFiles.ExitCode);
            }

            string served = Path.Combine(ServerStandIn.Directory, "files", "update", "3.0.1");
            Assert.Equal(File.ReadAllText(Path.Combine(served, "Readme_update.txt")), File.ReadAllText(Path.Combine(dir, "Readme_update.txt")));
            Assert.Equal(File.ReadAllText(Path.Combine(served, "Docs", "update_note.txt")), File.ReadAllText(Path.Combine(dir, "Docs", "update_note.txt")));
            Assert.Empty(Directory.GetFiles(dir, "*.bbkt", SearchOption.AllDirectories));
            Assert.All(Records(dir), r => Assert.Equal("3.0.1/False", r.LastVer + "/" + r.IsNeedUpdate));

            using (Process secondRun = Start(dir, "GARSAVO.LM.AutoUpdater.exe"))
            {
                Assert.True(secondRun.WaitForExit(30000));
                Assert.Equal(0, secondRun.ExitCode);
            }
            Assert.Empty(Directory.GetFiles(dir, "*.bbkt", SearchOption.AllDirectories));
        }
    }
}
