using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;

namespace GARSAVO.LM.Tests
{
    /// <summary>
    /// Starts stubs/server (the maker's servers) on the port that the shipped data and settings name,
    /// unless it already answers there, and stops it when the test run ends.
    /// </summary>
    public static class ServerStandIn
    {
        public const int Port = 8765;

        public static readonly string Directory = Path.GetFullPath(Path.Combine(TestEnvironment.InstallDir, "..", "stubs", "server"));

        private static Process process;

        public static void EnsureStarted()
        {
            if (process != null || Answers())
            {
                return;
            }
            ProcessStartInfo info = new ProcessStartInfo("mono", Path.Combine(Directory, "bin", "LMServer.exe") + " " + Port);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            process.StandardOutput.ReadLine();
            AppDomain.CurrentDomain.ProcessExit += delegate { process.Kill(); };
        }

        private static bool Answers()
        {
            try
            {
                using (new TcpClient("127.0.0.1", Port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
