// Stand-in for the maker's installer (the file that LMAutoUpdater downloads and starts as
// <StartupPath>\LMTmp.exe). It installs nothing: it appends the path it runs from and its arguments
// to ${GARSAVO_HOSTLOG:-/tmp/garsavo-hostprograms.log}, as the host-program stand-ins of stubs/bin do,
// and exits 0.
using System;
using System.IO;
using System.Reflection;

namespace GARSAVO.LM.Stubs.Installer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string log = Environment.GetEnvironmentVariable("GARSAVO_HOSTLOG");
            string line = "LMSetup " + Assembly.GetEntryAssembly().Location;
            foreach (string arg in args)
            {
                line += " [" + arg + "]";
            }
            File.AppendAllText(string.IsNullOrEmpty(log) ? "/tmp/garsavo-hostprograms.log" : log, line + "\n");
        }
    }
}
