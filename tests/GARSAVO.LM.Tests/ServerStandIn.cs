using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace GARSAVO.LM.Tests
{
    /// <summary>
    /// Runs stubs/server (the maker's servers) on the port that the shipped data and settings name,
    /// for the tests of the collection "Server stand-in", and stops it after them.
    /// </summary>
    public sealed class ServerStandIn : IDisposable
    {
        public const int Port = 8765;

        public static readonly string Directory = Path.GetFullPath(Path.Combine(TestEnvironment.InstallDir, "..", "stubs", "server"));

        private readonly Process process;

        public ServerStandIn()
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", Path.Combine(Directory, "bin", "LMServer.exe") + " " + Port);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            Assert.StartsWith("listening", process.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            process.Kill();
        }
    }

    [CollectionDefinition("Server stand-in")]
    public class ServerCollection : ICollectionFixture<ServerStandIn>
    {
    }
}
