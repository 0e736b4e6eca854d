using System;
using System.Data;
using System.IO;
using System.Threading;
using GARSAVO.LM.LocalDataProviders.Caches;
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

        public static string TempFile(string name)
        {
            string dir = Path.Combine(LMSysEnvironment.LocalEnvironmentDirectory, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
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
