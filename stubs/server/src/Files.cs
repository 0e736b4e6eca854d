// Part of the stand-in for the maker's servers (stubs/server, see Program.cs): the plain file
// server (resources, lectures, the updater and its list, the installer) with HTTP Range.
using System;
using System.IO;
using System.Net;

namespace GARSAVO.LM.Stubs.Server
{
    /// <summary>
    /// Plain files of one folder under files/, as the downloader of 015 reads them: GET with
    /// Content-Length and Last-Modified; "Range: bytes=a-b" (or "bytes=a-") answered 206 with exactly
    /// those bytes.
    /// </summary>
    public sealed class Files
    {
        /// <summary>
        /// The file of resource 3003 (GARSAVOLearningManager/Databases/Basics.sql), not checked in:
        /// 41955385 bytes, byte i = (i * 7 + i / 65536) % 251.
        /// </summary>
        public const string GeneratedName = "同步视频_第一课.mp4";
        public const long GeneratedLength = 41955385;

        private readonly string folder;

        public Files(string folder)
        {
            this.folder = Path.GetFullPath(folder);
        }

        /// <summary>Writes the generated file into <paramref name="folder"/> when it is missing.</summary>
        public static void Generate(string folder)
        {
            string path = Path.Combine(folder, GeneratedName);
            if (File.Exists(path) && new FileInfo(path).Length == GeneratedLength)
            {
                return;
            }
            string part = path + ".part";
            byte[] buffer = new byte[65536];
            using (FileStream stream = new FileStream(part, FileMode.Create, FileAccess.Write))
            {
                for (long start = 0; start < GeneratedLength; start += buffer.Length)
                {
                    int count = (int)Math.Min(buffer.Length, GeneratedLength - start);
                    for (int k = 0; k < count; k++)
                    {
                        long i = start + k;
                        buffer[k] = (byte)((i * 7 + i / 65536) % 251);
                    }
                    stream.Write(buffer, 0, count);
                }
            }
            File.Delete(path);
            File.Move(part, path);
        }

        public void Handle(HttpListenerContext context, string rest)
        {
            string path = Path.GetFullPath(Path.Combine(folder, rest));
            if (!path.StartsWith(folder + Path.DirectorySeparatorChar) || !File.Exists(path))
            {
                Http.Text(context, 404, "not found: " + rest);
                return;
            }

            HttpListenerResponse response = context.Response;
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                long length = stream.Length;
                long from = 0;
                long to = length - 1;
                string range = context.Request.Headers["Range"];
                if (range != null)
                {
                    string[] bounds = range.Trim().Substring("bytes=".Length).Split('-');
                    from = long.Parse(bounds[0]);
                    to = bounds[1].Length == 0 ? length - 1 : Math.Min(long.Parse(bounds[1]), length - 1);
                    if (from > to)
                    {
                        response.AddHeader("Content-Range", "bytes */" + length);
                        Http.Text(context, 416, "range not satisfiable: " + range);
                        return;
                    }
                    response.StatusCode = 206;
                    response.AddHeader("Content-Range", "bytes " + from + "-" + to + "/" + length);
                }
                response.ContentType = "application/octet-stream";
                response.AddHeader("Last-Modified", File.GetLastWriteTimeUtc(path).ToString("R"));
                response.ContentLength64 = to - from + 1;

                stream.Position = from;
                byte[] buffer = new byte[65536];
                try
                {
                    for (long left = to - from + 1; left > 0;)
                    {
                        int read = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, left));
                        response.OutputStream.Write(buffer, 0, read);
                        left -= read;
                    }
                }
                catch (HttpListenerException)
                {
                    // The client closed the connection (a paused download, or a size probe that
                    // reads the headers only).
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
