// Stand-in for the maker's servers (DESIGN.md, "Stand-ins": stubs/server). One HttpListener on
// http://127.0.0.1:<port>/ that does the real work of the web service that the
// GARSAVO.LM.WebServices client calls: catalogue rows changed since a time (from the shipped
// catalogue plus data/server.sql), lecture addresses, and uploads, which it writes to
// logs/uploads.log; and plain files with HTTP Range: /<folder>/<name> is files/<folder>/<name>
// (files/resources holds the catalogue's resource files; the large one is generated at start).
// Each request runs on its own thread.
//
//   mono stubs/server/bin/LMServer.exe <port>
//
// Routes are chosen by the first segment of the path (Routes below).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace GARSAVO.LM.Stubs.Server
{
    public static class Program
    {
        /// <summary>Handlers by the first path segment; each gets the context and the rest of the path.</summary>
        private static readonly Dictionary<string, Action<HttpListenerContext, string>> Routes =
            new Dictionary<string, Action<HttpListenerContext, string>>(StringComparer.OrdinalIgnoreCase);

        public static int Main(string[] args)
        {
            int port;
            if (args.Length != 1 || !int.TryParse(args[0], out port) || port <= 0 || port > 65535)
            {
                Console.Error.WriteLine("usage: mono LMServer.exe <port>");
                return 2;
            }

            // bin/ -> stubs/server -> stubs -> repository root
            string serverDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            string root = Path.GetFullPath(Path.Combine(serverDir, "..", ".."));

            Catalogue catalogue = new Catalogue(root, serverDir, port);
            UploadLog log = new UploadLog(Path.Combine(Path.Combine(serverDir, "logs"), "uploads.log"));
            WebService webService = new WebService(catalogue, log);
            Routes["webservice"] = webService.Handle;
            string files = Path.Combine(serverDir, "files");
            Files.Generate(Path.Combine(files, "resources"));
            foreach (string folder in Directory.GetDirectories(files))
            {
                Routes[Path.GetFileName(folder)] = new Files(folder).Handle;
            }

            string prefix = "http://127.0.0.1:" + port + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("listening on " + prefix);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                Thread thread = new Thread(() => Dispatch(context));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private static void Dispatch(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = Uri.UnescapeDataString(slash < 0 ? path : path.Substring(0, slash));
                string rest = Uri.UnescapeDataString(slash < 0 ? string.Empty : path.Substring(slash + 1));

                Action<HttpListenerContext, string> handler;
                if (Routes.TryGetValue(first, out handler))
                {
                    handler(context, rest);
                }
                else
                {
                    Http.Text(context, 404, "not found: /" + path);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + context.Request.Url + ": " + ex);
                try
                {
                    Http.Text(context, 500, ex.Message);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                try
                {
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
