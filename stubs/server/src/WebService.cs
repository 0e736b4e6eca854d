// Part of the stand-in for the maker's servers (stubs/server, see Program.cs): the web service
// that the GARSAVO.LM.WebServices client calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace GARSAVO.LM.Stubs.Server
{
    /// <summary>
    /// The calls under /webservice/ (the client is GARSAVO.LM.WebServices). Queries are GETs with
    /// query-string fields, uploads POSTs of form fields (application/x-www-form-urlencoded, UTF-8):
    ///   GET  CaptureData?tableName=T&amp;updateTime=yyyy-MM-dd HH:mm:ss (or empty: every row)
    ///        -> the DataSet as XML with its schema; 404 for a table that is not in the catalogue
    ///   GET  QueryLectureUrl?resourceId=n -> the address as text, empty when the resource has none
    ///   GET  GetTotalUsers -> the number of distinct MACs that uploaded user info, as text
    ///   POST UploadUserInfo (info=... x8), UploadDownSpeedInfo (mac, speed),
    ///        UploadErrorMd5Info (mac, resourceId, md5s), UploadMachineInfo (info=... x3)
    ///        -> written to the upload log; answer "OK"
    /// </summary>
    public sealed class WebService
    {
        private static readonly string[] Uploads = { "UploadUserInfo", "UploadDownSpeedInfo", "UploadErrorMd5Info", "UploadMachineInfo" };

        private readonly Catalogue catalogue;
        private readonly UploadLog log;

        public WebService(Catalogue catalogue, UploadLog log)
        {
            this.catalogue = catalogue;
            this.log = log;
        }

        /// <summary>Route handler; <paramref name="call"/> is the path after /webservice/.</summary>
        public void Handle(HttpListenerContext context, string call)
        {
            List<KeyValuePair<string, string>> fields = Http.Fields(context.Request);
            switch (call)
            {
                case "CaptureData":
                    CaptureData(context, Http.Field(fields, "tableName"), Http.Field(fields, "updateTime"));
                    return;
                case "QueryLectureUrl":
                    long id;
                    string url = long.TryParse(Http.Field(fields, "resourceId"), NumberStyles.Integer, CultureInfo.InvariantCulture, out id)
                        ? catalogue.LectureUrl(id) : null;
                    Http.Text(context, 200, url ?? string.Empty);
                    return;
                case "GetTotalUsers":
                    Http.Text(context, 200, log.DistinctFirstValues("UploadUserInfo").ToString(CultureInfo.InvariantCulture));
                    return;
            }

            if (Array.IndexOf(Uploads, call) >= 0)
            {
                if (context.Request.HttpMethod != "POST")
                {
                    Http.Text(context, 405, call + " takes a POST");
                    return;
                }
                List<string> values = new List<string>();
                foreach (KeyValuePair<string, string> field in fields)
                {
                    values.Add(field.Value);
                }
                log.Append(call, values);
                Http.Text(context, 200, "OK");
                return;
            }

            Http.Text(context, 404, "no call " + call);
        }

        private void CaptureData(HttpListenerContext context, string tableName, string updateTime)
        {
            DateTime? after = null;
            if (!string.IsNullOrEmpty(updateTime))
            {
                DateTime time;
                if (!DateTime.TryParseExact(updateTime, Catalogue.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                {
                    Http.Text(context, 400, "updateTime is not " + Catalogue.TimeFormat + ": " + updateTime);
                    return;
                }
                after = time;
            }
            // 014 empties its TB_DIRECTORYHIERARCHY before it inserts the rows it gets, so that table goes whole.
            if (string.Equals(tableName, "TB_DIRECTORYHIERARCHY", StringComparison.OrdinalIgnoreCase))
            {
                after = null;
            }

            DataTable table = catalogue.ChangedRows(tableName, after);
            if (table == null)
            {
                Http.Text(context, 404, "no catalogue table " + tableName);
                return;
            }

            DataSet dataSet = new DataSet("CaptureData");
            dataSet.Tables.Add(table);
            MemoryStream buffer = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            settings.NewLineHandling = NewLineHandling.Entitize;
            using (XmlWriter writer = XmlWriter.Create(buffer, settings))
            {
                dataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
            }
            Http.Send(context, 200, "application/xml; charset=utf-8", buffer.ToArray());
        }
    }
}
