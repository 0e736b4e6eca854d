using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace GARSAVO.LM.WebServices
{
    /// <summary>
    /// The calls of the maker's web service that the programs make: usage uploads and the user count.
    /// Each call is one HTTP request to <c>&lt;ServiceUrl&gt;webservice/&lt;Call&gt;</c>: uploads are POSTs of
    /// form fields (application/x-www-form-urlencoded, UTF-8), queries are GETs. The uploads run on
    /// background threads of their callers, so they never throw: they return false on any failure.
    /// </summary>
    public static class LMWebServices
    {
        private const int TimeoutMilliseconds = 30000;
        internal const string ConnectionGroup = "GARSAVO.LM.WebServices";

        private static string serviceUrl = ConfigurationManager.AppSettings["WebServiceUrl"];

        /// <summary>
        /// Base address of the service, e.g. <c>http://127.0.0.1:8765/</c>: the appSetting
        /// <c>WebServiceUrl</c> of the running program's .config.
        /// </summary>
        public static string ServiceUrl
        {
            get { return serviceUrl; }
            set { serviceUrl = value; }
        }

        /// <summary>Usage of this installation: {MAC, outer IP, "", "", "", version, OS, "1"}.</summary>
        public static bool UploadUserInfo(string[] info)
        {
            return UploadArray("UploadUserInfo", "info", info);
        }

        /// <summary>Download speed of this PC in KB/s.</summary>
        public static bool UploadDownSpeedInfo(string mac, float kbPerSecond)
        {
            return Upload("UploadDownSpeedInfo",
                "mac", mac,
                "speed", kbPerSecond.ToString("0.###", CultureInfo.InvariantCulture));
        }

        /// <summary>The MD5 list of a resource whose download failed its check (the hashes joined without a separator).</summary>
        public static bool UploadErrorMd5Info(string mac, string resourceId, string md5s)
        {
            return Upload("UploadErrorMd5Info", "mac", mac, "resourceId", resourceId, "md5s", md5s);
        }

        /// <summary>Usage of a learning machine: {model alias, serial number, learning time text}.</summary>
        public static bool UploadMachineInfo(string[] machineInfo)
        {
            return UploadArray("UploadMachineInfo", "info", machineInfo);
        }

        /// <summary>Number of installations that have reported themselves; 0 when the service cannot be reached.</summary>
        public static int GetTotalUsers()
        {
            try
            {
                int count;
                return int.TryParse(Get("GetTotalUsers", null).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out count) ? count : 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private static bool UploadArray(string call, string arrayName, string[] values)
        {
            string[] pairs = new string[values == null ? 0 : values.Length * 2];
            for (int i = 0; i < pairs.Length; i += 2)
            {
                pairs[i] = arrayName;
                pairs[i + 1] = values[i / 2];
            }
            return Upload(call, pairs);
        }

        private static bool Upload(string call, params string[] namesAndValues)
        {
            try
            {
                Post(call, namesAndValues);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>GET &lt;ServiceUrl&gt;webservice/&lt;call&gt;?name=value&amp;... and the answer as text.</summary>
        internal static string Get(string call, params string[] namesAndValues)
        {
            return ReadText(GetResponse(call, namesAndValues));
        }

        /// <summary>GET &lt;ServiceUrl&gt;webservice/&lt;call&gt;?name=value&amp;...; the caller closes the response.</summary>
        internal static WebResponse GetResponse(string call, params string[] namesAndValues)
        {
            string query = Encode(namesAndValues);
            HttpWebRequest request = CreateRequest(call + (query.Length > 0 ? "?" + query : ""));
            request.Method = "GET";
            return request.GetResponse();
        }

        private static string Post(string call, params string[] namesAndValues)
        {
            byte[] body = Encoding.ASCII.GetBytes(Encode(namesAndValues));
            HttpWebRequest request = CreateRequest(call);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            return ReadText(request.GetResponse());
        }

        private static HttpWebRequest CreateRequest(string callAndQuery)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ServiceUrl + "webservice/" + callAndQuery);
            request.Timeout = TimeoutMilliseconds;
            request.ReadWriteTimeout = TimeoutMilliseconds;
            request.ConnectionGroupName = ConnectionGroup;
            request.ServicePoint.Expect100Continue = false;
            return request;
        }

        private static string ReadText(WebResponse response)
        {
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static string Encode(string[] namesAndValues)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; namesAndValues != null && i + 1 < namesAndValues.Length; i += 2)
            {
                if (text.Length > 0)
                {
                    text.Append('&');
                }
                text.Append(Uri.EscapeDataString(namesAndValues[i])).Append('=')
                    .Append(Uri.EscapeDataString(namesAndValues[i + 1] ?? string.Empty));
            }
            return text.ToString();
        }
    }
}
