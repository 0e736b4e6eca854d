using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Models;
using GARSAVO.LM.SysEnvironments.LMSys;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GARSAVO.LM.Tests
{
    /// <summary>
    /// Points the program's environment at the install folder (bin/ at the repository root) and at a
    /// fresh per-user folder, as Program.Main would before any part runs.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string InstallDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin"));

        static TestEnvironment()
        {
            LMSysEnvironment.StartupPath = InstallDir;
            LMSysEnvironment.LocalEnvironmentDirectory = Path.Combine(Path.GetTempPath(), "garsavo-tests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(LMSysEnvironment.LocalEnvironmentDirectory);
        }

        public static void Init()
        {
        }

        /// <summary>The shipped Models.xml, loaded once per process as the program's start does.</summary>
        public static void LoadModels()
        {
            if (ModelManager.Models.Count == 0)
            {
                ModelManager.FromXML(Path.Combine(LMSysEnvironment.StartupPath, @"Config\Models.xml"));
            }
        }

        public static string TempFile(string name)
        {
            string dir = Path.Combine(LMSysEnvironment.LocalEnvironmentDirectory, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// A copy of the install folder (without the runtime link mono/) in a folder of its own, so that a
        /// program run there changes no file of bin/; with the files that the updater keeps up to date,
        /// and their local list, as 002 ships them (a version behind the server stand-in's).
        /// </summary>
        public static string CopyInstall(bool updatedFilesAsShipped = false)
        {
            string dir = Path.GetDirectoryName(TempFile("x"));
            foreach (string file in Directory.GetFiles(InstallDir, "*", SearchOption.AllDirectories).Where(f => !f.StartsWith(Path.Combine(InstallDir, "mono"))))
            {
                string target = Path.Combine(dir, file.Substring(InstallDir.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            foreach (string name in updatedFilesAsShipped ? new[] { "Config/UpdateList.xml", "Readme_update.txt", "Docs/update_note.txt" } : new string[0])
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, name)));
                File.Copy(Path.Combine(InstallDir, "..", "GARSAVO.LM.AutoUpdater", name), Path.Combine(dir, name), true);
            }
            return dir;
        }

        /// <summary>Runs a program of the folder under Mono until it ends, which it does by itself and well.</summary>
        public static void RunToEnd(string dir, string program)
        {
            using (Process process = Process.Start(new ProcessStartInfo("mono", program) { WorkingDirectory = dir, UseShellExecute = false }))
            {
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
            }
        }

        /// <summary>Waits until the condition holds, at most the given seconds.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }

        /// <summary>The state of a resource in the resource cache (0 while it has none).</summary>
        public static uint StateOf(long id)
        {
            DataRow row = LocalCache.ResourceCache.Rows.Find(id);
            return row["_State"] is DBNull ? 0u : Convert.ToUInt32(row["_State"]);
        }
    }
}
