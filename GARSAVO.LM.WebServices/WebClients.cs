using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;

namespace GARSAVO.LM.WebServices
{
    /// <summary>
    /// The catalogue calls of the web service (the database updater and the lecture download). Same
    /// address and request rules as <see cref="LMWebServices"/>.
    /// </summary>
    public static class WebClients
    {
        /// <summary>Format of the time sent to the service.</summary>
        public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// The rows of <paramref name="tableName"/> changed after <paramref name="updateTime"/> (all rows
        /// when it is empty), as <c>Tables[0]</c>: columns in the table's order, numbers as Decimal,
        /// text as String, dates as DateTime, nulls as DBNull. <paramref name="updateTime"/> is a time
        /// written by the current culture (<c>Convert.ToString</c> of a DateTime). Throws on any failure.
        /// </summary>
        public static DataSet CaptureData(string tableName, string updateTime)
        {
            string time = string.Empty;
            if (!string.IsNullOrEmpty(updateTime) && updateTime.Trim().Length > 0)
            {
                DateTime parsed;
                if (!DateTime.TryParse(updateTime, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed)
                    && !DateTime.TryParse(updateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                {
                    throw new FormatException("Not a time: " + updateTime);
                }
                time = parsed.ToString(TimeFormat, CultureInfo.InvariantCulture);
            }

            DataSet dataSet = new DataSet();
            using (WebResponse response = LMWebServices.GetResponse("CaptureData", "tableName", tableName, "updateTime", time))
            using (Stream stream = response.GetResponseStream())
            {
                dataSet.ReadXml(stream, XmlReadMode.ReadSchema);
            }
            return dataSet;
        }

        /// <summary>Absolute address of the lecture archive (RAR) of a resource; null when it has none or the service cannot be reached.</summary>
        public static string QueryLectureUrl(string resourceId)
        {
            try
            {
                string url = LMWebServices.Get("QueryLectureUrl", "resourceId", resourceId).Trim();
                return url.Length == 0 ? null : url;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Closes the connections kept open to the service.</summary>
        public static void Dispose()
        {
            try
            {
                string url = LMWebServices.ServiceUrl;
                if (!string.IsNullOrEmpty(url))
                {
                    ServicePointManager.FindServicePoint(new Uri(url)).CloseConnectionGroup(LMWebServices.ConnectionGroup);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
