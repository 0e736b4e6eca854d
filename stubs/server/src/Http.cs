// Part of the stand-in for the maker's servers (stubs/server, see Program.cs): HTTP helpers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace GARSAVO.LM.Stubs.Server
{
    /// <summary>Small helpers for answers and form fields (UTF-8, percent-encoding, '+' as space).</summary>
    public static class Http
    {
        /// <summary>Answers with a body of known length (no chunked transfer).</summary>
        public static void Send(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            HttpListenerResponse response = context.Response;
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        public static void Text(HttpListenerContext context, int status, string text)
        {
            Send(context, status, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        /// <summary>The fields of the query string, or of a form POST body, in their order.</summary>
        public static List<KeyValuePair<string, string>> Fields(HttpListenerRequest request)
        {
            string text = request.Url.Query.TrimStart('?');
            if (request.HttpMethod == "POST" && request.HasEntityBody)
            {
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    text = reader.ReadToEnd();
                }
            }

            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            foreach (string pair in text.Split('&'))
            {
                if (pair.Length == 0)
                {
                    continue;
                }
                int equals = pair.IndexOf('=');
                string name = equals < 0 ? pair : pair.Substring(0, equals);
                string value = equals < 0 ? string.Empty : pair.Substring(equals + 1);
                fields.Add(new KeyValuePair<string, string>(Decode(name), Decode(value)));
            }
            return fields;
        }

        /// <summary>The first value of a field, or null.</summary>
        public static string Field(List<KeyValuePair<string, string>> fields, string name)
        {
            foreach (KeyValuePair<string, string> field in fields)
            {
                if (string.Equals(field.Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    return field.Value;
                }
            }
            return null;
        }

        private static string Decode(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }
    }
}
