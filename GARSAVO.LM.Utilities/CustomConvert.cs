/*
 * Converts loosely typed values, such as database fields that may hold DBNull, into int, uint,
 * long, ulong, double, bool, string and DateTime. It also reshapes strings and HTML text. The
 * numeric, bool and DateTime methods share one pattern: they first treat null, DBNull and values
 * whose text is empty as missing, then call System.Convert or DateTime.Parse inside a catch-all.
 * Conversion errors therefore come back as a sentinel (the type's MinValue, or false) rather than
 * an exception. For the unsigned types the sentinel is 0 and for bool it is false, so a real zero
 * or false looks the same as a failure.
 */
using System;
using System.Text;

namespace GARSAVO.LM.Utilities
{
    /// <summary>
    /// 类型转换类
    /// </summary>
    public class CustomConvert
    {
        /// <summary>
        /// 转换为Int类型
        /// </summary>
        /// <param name="value">转换的对象</param>
        /// <returns>返回int.MinValue表示转换失败</returns>
        public static int ToInt(object value)
        {
            // The || short-circuits, so value.ToString() runs only after null has been ruled out.
            // DBNull.Value's text is empty, so the third test would also catch it.
            if (value == System.DBNull.Value
                || value == null
                || string.IsNullOrEmpty(value.ToString()))
            {
                return int.MinValue;
            }

            // Convert.ToInt32 rounds floating input to the nearest even integer, so 2.5 gives 2
            // and 3.5 gives 4. The string "2.5", non-numeric text and values beyond int range
            // throw and land in the catch.
            try
            {
                // An input that converts to -1 is also reported as int.MinValue, so callers cannot
                // tell -1 apart from a missing or bad value. The conversion is then performed a
                // second time on the next line.
                if (System.Convert.ToInt32(value) == -1)
                {
                    return int.MinValue;
                }

                return System.Convert.ToInt32(value);
            }
            catch
            {
                return int.MinValue;
            }
        }

        /// <summary>
        /// Uses the same guard-then-convert pattern as ToInt, without the -1 rule. The sentinel
        /// uint.MinValue is 0, so "0", null and "-5" (which overflows and throws) all return 0.
        /// </summary>
        public static uint ToUInt(object value)
        {
            if (value == System.DBNull.Value
                || value == null
                || string.IsNullOrEmpty(value.ToString()))
            {
                return uint.MinValue;
            }
            try
            {
                return System.Convert.ToUInt32(value);
            }
            catch
            {
                return uint.MinValue;
            }
        }

        /// <summary>
        /// 转换为long类型
        /// </summary>
        /// <param name="value">转换的对象</param>
        /// <returns>返回long.MinValue表示转换失败</returns>
        public static long ToLong(object value)
        {
            // Integral text within long range converts. Decimal text such as "1.5" throws and
            // returns long.MinValue.
            if (value == System.DBNull.Value
                || value == null
                || string.IsNullOrEmpty(value.ToString()))
            {
                return long.MinValue;
            }

            try
            {
                return System.Convert.ToInt64(value);
            }
            catch
            {
                return long.MinValue;
            }
        }

        /// <summary>
        /// The sentinel is ulong.MinValue, which is 0, so a stored 0 and a failed conversion return
        /// the same value.
        /// </summary>
        public static ulong ToULong(object value)
        {
            if (value == System.DBNull.Value
                || value == null
                || string.IsNullOrEmpty(value.ToString()))
            {
                return ulong.MinValue;
            }
            try
            {
                return System.Convert.ToUInt64(value);
            }
            catch
            {
                return ulong.MinValue;
            }
        }

        /// <summary>
        /// 转换为double类型
        /// </summary>
        /// <param name="value">转换的对象</param>
        /// <returns>返回double.MinValue表示转换失败</returns>
        public static double ToDouble(object value)
        {
            // Failure returns double.MinValue, the most negative finite double, not NaN. String
            // input is parsed with the current culture, so "1,5" and "1.5" may convert differently
            // depending on the thread's culture.
            if (value == System.DBNull.Value
                || value == null
                || string.IsNullOrEmpty(value.ToString()))
            {
                return double.MinValue;
            }

            try
            {
                return System.Convert.ToDouble(value);
            }
            catch
            {
                return double.MinValue;
            }
        }

        /// <summary>
        /// 转换为bool类型
        /// </summary>
        /// <param name="value">转换的对象</param>
        /// <returns>返回false表示转换失败</returns>
        public static bool ToBool(object value)
        {
            // Convert.ToBoolean accepts the strings "True" and "False" in any letter case and
            // treats nonzero numbers as true. The strings "1" or "yes" throw and yield false, the
            // same as a real false.
            if (value == System.DBNull.Value
                || value == null
                || string.IsNullOrEmpty(value.ToString()))
            {
                return false;
            }

            try
            {
                return System.Convert.ToBoolean(value);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 转换为string类型
        /// </summary>
        /// <param name="value">转换的对象</param>
        /// <returns>返回""表示转换失败</returns>
        public static string ToString(object value)
        {
            // Only null and DBNull map to the empty string; any other value, including an empty
            // string, comes back through its own ToString.
            if (value == System.DBNull.Value
                || value == null)
            {
                return string.Empty;
            }

            return value.ToString();
        }

        /// <summary>
        /// 转换为DateTime类型
        /// </summary>
        /// <param name="value">转换的对象</param>
        /// <returns>返回DateTime.MinValue表示转换失败</returns>
        public static DateTime ToDateTime(object value)
        {
            // Parses the value's text with the current culture, so a DateTime input is turned into
            // text and back, which drops its sub-second part and its Kind. Unparsable text returns
            // DateTime.MinValue.
            if (value == System.DBNull.Value
                || value == null
                || string.IsNullOrEmpty(value.ToString()))
            {
                return DateTime.MinValue;
            }

            try
            {
                return System.DateTime.Parse(value.ToString());
            }
            catch
            {
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// Writes value into the caller's array in place, using the named encoding. The temporary
        /// buffer is as long as the larger of the two, so a short value is padded with zero bytes
        /// and a long one is cut to bytes.Length, which can split a multi-byte character. For
        /// example, a 4-byte array and "ab" in ASCII ends as 'a', 'b', 0, 0. An unknown encoding
        /// name throws from GetEncoding.
        /// </summary>
        public static void StringToBytes(byte[] bytes, string value, string encodingName)
        {
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(encodingName);
            byte[] resultBytes = new byte[System.Math.Max(bytes.Length, encoding.GetByteCount(value))];
            encoding.GetBytes(value, 0, value.Length, resultBytes, 0);
            for (uint i = 0; i < bytes.Length; i++)
            {
                bytes[i] = resultBytes[i];
            }
        }
        /// <summary>
        /// 处理html中&amp;nbsp等信息为空格大于号小于号等
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string HandleHtmlContent(string source)
        {
            string result = string.Empty;
            try
            {
                
                // Null or empty input returns the empty result directly. The catch below discards
                // any exception and returns whatever result held at that point.
                if (!string.IsNullOrEmpty(source))
                {
                    // These patterns are literal text (a backslash followed by r or n), not
                    // control characters. The combined form must go first: replacing the lone \r
                    // pattern first would leave its \n pattern behind, giving two line breaks.
                    result = source.Replace("\\r\\n", System.Environment.NewLine);
                    result = result.Replace("\\r", System.Environment.NewLine);
                    result = result.Replace("\\n", System.Environment.NewLine);
                    // &amp; is replaced before &gt; and &lt;, so "&amp;gt;" becomes " gt;" rather
                    // than ">". Each Replace is ordinal and case-sensitive, so "&NBSP;" is left
                    // alone.
                    result = result.Replace("&amp;", " ");
                    result = result.Replace("&nbsp;", " ");
                    result = result.Replace("&#39;", "'");
                    result = result.Replace("&mdash;", "");
                    result = result.Replace("&pi;", "");
                    result = result.Replace("&times;", "×");
                    result = result.Replace("&deg;", "°");
                    result = result.Replace("&le;", "≤");
                    result = result.Replace("&gt;", ">");
                    result = result.Replace("&lt;", "<");
                    result = result.Replace("&rsquo;", "’");
                    result = result.Replace("&ne;", "≠");
                    result = result.Replace("&ang;", "∠");
                    result = result.Replace("&theta;", "θ");
                    result = result.Replace("&infin;", "∞");
                    result = result.Replace("&rarr;", "→");
                    result = result.Replace("&xi;", "ξ");
                    result = result.Replace("&hellip;", "...");
                    result = result.Replace("&epsilon;", "ε");
                    result = result.Replace("&omega;", "ω");
                    result = result.Replace("&psi;", "ψ");
                }
            }
            catch
            {

            }

            return result;
        }
    }
}
