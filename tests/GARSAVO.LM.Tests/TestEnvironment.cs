using System;
using System.IO;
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
    }
}
