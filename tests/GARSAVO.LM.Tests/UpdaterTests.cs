using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GARSAVO.LM.LocalDataProviders.Access;
using Xunit;

namespace GARSAVO.LM.Tests
{
    [Collection("Server stand-in")]
    public class UpdaterTests
    {
        public UpdaterTests(ServerStandIn server)
        {
            TestEnvironment.Init();
        }

        /// <summary>
        /// Copies the parts of the install folder that the named program needs into a folder of its
        /// own, so that a run changes no file of bin/.
        /// </summary>
        private static string CopyInstall(params string[] files)
        {
            string dir = Path.GetDirectoryName(TestEnvironment.TempFile("x"));
            foreach (string file in System.IO.Directory.GetFiles(TestEnvironment.InstallDir, "*.dll").Concat(files.Select(f => Path.Combine(TestEnvironment.InstallDir, f))))
            {
                string target = Path.Combine(dir, file.Substring(TestEnvironment.InstallDir.Length + 1));
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            return dir;
        }

        private static void Run(string dir, string program)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", program);
            info.WorkingDirectory = dir;
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
            }
        }

        private static DataTable Resources(string dir)
        {
            return AccessSqlHelper.Query("Data Source=" + Path.Combine(dir, "Databases", "Resources.EDBC"), "SELECT [_ID], [_NAME], [_UPDATETIME] FROM TB_RESOURCES ORDER BY [_ID]");
        }

        [Fact]
        public void DatabaseUpdaterBringsTheServersChangesOnce()
        {
            string dir = CopyInstall("GARSAVO.LM.DBUpdate.exe", "GARSAVO.LM.DBUpdate.exe.config", "libgarsavowin32.so",
                @"Config/UpdateDatabasesConfig.xml", "Databases/Resources.EDBC", "Databases/Basics.EDBC", "Databases/ResourcesPath.EDBC");
            Assert.Empty(Resources(dir).Select("_ID = 3011"));
            Run(dir, "GARSAVO.LM.DBUpdate.exe");

            DataTable first = Resources(dir);
            Assert.Contains("数一数", first.Select("_ID = 3011")[0]["_NAME"].ToString());
            Assert.Contains("修订版", first.Select("_ID = 3005")[0]["_NAME"].ToString());
            Assert.Single(AccessSqlHelper.Query("Data Source=" + Path.Combine(dir, "Databases", "Resources.EDBC"), "SELECT * FROM TB_DIRECTORYRESOURCES WHERE [_RESOURCEID] = 3011").Rows);
            Assert.Single(AccessSqlHelper.Query("Data Source=" + Path.Combine(dir, "Databases", "Basics.EDBC"), "SELECT * FROM TB_RESOURCESADDR WHERE [_ID] = 3011").Rows);

            Run(dir, "GARSAVO.LM.DBUpdate.exe");
            DataTable second = Resources(dir);
            Assert.Equal(first.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)), second.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
        }
    }
}
