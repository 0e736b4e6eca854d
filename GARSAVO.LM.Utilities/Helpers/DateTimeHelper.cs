/*
 * Produces the current time as text and parses a compact timestamp back. Format 1 on both sides is
 * fourteen digits: year, month, day, hour, minute and second.
 */
using System;

namespace GARSAVO.LM.Utilities.Helpers 
{
    public class DateTimeHelper 
    {
        /// <summary>
        /// GetStringDataTime 获取当前时间
        /// </summary>
        /// <param name="format">1：yyyyMMddHHmmss格式；其他：默认格式</param>
        /// <returns></returns>
        public static string GetStringDataTime(int format) 
        {
            switch (format) 
            {
                case 1:
                    DateTime nowDateTime = DateTime.Now;
                    // The sortable "s" pattern has a fixed shape, so removing its hyphens, T and
                    // colons leaves exactly yyyyMMddHHmmss. The default branch uses the current
                    // culture's general format.
                    return nowDateTime.ToString("s").Replace("-", "").Replace("T", "").Replace(":", "");
                default:
                    return DateTime.Now.ToString();
            }
        }

        public static DateTime GetDataTime(string stringDateTime, int format) 
        {
            try 
            {
                switch (format) 
                {
                    case 1:
                        // Reads fixed positions, so input shorter than 14 characters, non-digits,
                        // or an invalid value such as month 13 throws and returns
                        // DateTime.MinValue. For any format other than 1, the string is ignored
                        // and the current time is returned.
                        int year = Convert.ToInt32(stringDateTime.Substring(0, 4).Trim());
                        int month = Convert.ToInt32(stringDateTime.Substring(4, 2).Trim());
                        int day = Convert.ToInt32(stringDateTime.Substring(6, 2).Trim());
                        int hour = Convert.ToInt32(stringDateTime.Substring(8, 2).Trim());
                        int minute = Convert.ToInt32(stringDateTime.Substring(10, 2).Trim());
                        int second = Convert.ToInt32(stringDateTime.Substring(12, 2).Trim());
                        DateTime resultDateTime = new DateTime(year, month, day, hour, minute, second);
                        return resultDateTime;
                }
            }
            catch 
            {
                return DateTime.MinValue;
            }

            return DateTime.Now;
        }
    }
}
