// Part of the stand-in for the maker's servers (stubs/server, see Program.cs): the log that the
// upload calls write to (logs/uploads.log).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace GARSAVO.LM.Stubs.Server
{
    /// <summary>
    /// The uploads, one line each: time, call name and the uploaded values, separated by tabs
    /// (a tab, line break or backslash inside a value is written \t, \n, \r, \\). UTF-8.
    /// </summary>
    public sealed class UploadLog
    {
        private readonly string path;
        private readonly object gate = new object();

        public UploadLog(string path)
        {
            this.path = path;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
        }

        public void Append(string call, IEnumerable<string> values)
        {
            StringBuilder line = new StringBuilder();
            line.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            line.Append('\t').Append(Escape(call));
            foreach (string value in values)
            {
                line.Append('\t').Append(Escape(value));
            }
            line.Append('\n');
            lock (gate)
            {
                File.AppendAllText(path, line.ToString(), new UTF8Encoding(false));
            }
        }

        /// <summary>Number of distinct first values (the MAC) of the lines of <paramref name="call"/>.</summary>
        public int DistinctFirstValues(string call)
        {
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            lock (gate)
            {
                if (!File.Exists(path))
                {
                    return 0;
                }
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length > 2 && parts[1] == call && parts[2].Length > 0)
                    {
                        seen.Add(parts[2]);
                    }
                }
            }
            return seen.Count;
        }

        private static string Escape(string value)
        {
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }
    }
}
