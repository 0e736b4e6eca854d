/*
 * Formats and parses byte counts with G, M, K and B units on a 1024 base. It also holds small
 * string helpers: Boolean wording in Chinese, fixed-width byte field decoding, quote and
 * full-width punctuation replacement, a shortened MD5 string, truncation with an ellipsis, and
 * rounding to two decimals. The string parser accepts what the formatters produce, such as
 * "1.50K", but two-decimal rounding makes a round trip approximate.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace GARSAVO.LM.Utilities
{
    public class Formatter
    {
        /// <summary>
        /// Integer division picks the largest unit with a nonzero quotient, then shows the value
        /// with two decimals in the current culture. For example, 1536 gives 1536/1024 = 1, so
        /// "1.50K", while 1023 stays "1023B". A negative input picks its unit by magnitude and
        /// keeps its sign, so -2048 gives "-2.00K".
        /// </summary>
        public static string FormatDataSize(long dataByteLength)
        {
            //GB 
            if (dataByteLength / (1024 * 1024 * 1024) != 0)
            {
                return string.Format("{0}G", (dataByteLength / (1024.0 * 1024.0 * 1024.0)).ToString("0.00"));
            }
            //MB
            else if (dataByteLength / (1024 * 1024) != 0)
            {
                return string.Format("{0}M", (dataByteLength / (1024.0 * 1024.0)).ToString("0.00"));
            }
            //KB
            else if (dataByteLength / 1024 != 0)
            {
                return string.Format("{0}K", (dataByteLength / 1024.0).ToString("0.00"));
            }
            //B
            else
            {
                return string.Format("{0}B", dataByteLength);
            }
        }


        /// <summary>
        /// Uses the same thresholds for ulong. The product 1024 * 1024 * 1024 is 1073741824, which
        /// fits in int and widens to ulong without overflow.
        /// </summary>
        public static string FormatDataSize(ulong dataByteLength)
        {
            //GB 
            if (dataByteLength / (1024 * 1024 * 1024) != 0)
            {
                return string.Format("{0}G", (dataByteLength / (1024.0 * 1024.0 * 1024.0)).ToString("0.00"));
            }
            //MB
            else if (dataByteLength / (1024 * 1024) != 0)
            {
                return string.Format("{0}M", (dataByteLength / (1024.0 * 1024.0)).ToString("0.00"));
            }
            //KB
            else if (dataByteLength / 1024 != 0)
            {
                return string.Format("{0}K", (dataByteLength / 1024.0).ToString("0.00"));
            }
            //B
            else
            {
                return string.Format("{0}B", dataByteLength);
            }
        }
        /// <summary>
        /// 格式化优盘空和优盘总计显示
        /// </summary>
        /// <param name="dataSize"></param>
        /// <returns></returns>
        public static long FormatDataSize(string dataSize)
        {
            // Uppercasing and turning the letter O into zero lets "1.5gb" and text such as "1O"
            // parse. Units are tested in the order G, M, K, B, so "512KB" matches K and "512"
            // becomes 524288 bytes. Text with none of these letters returns 0, a number that fails
            // to parse returns -1, and a null argument throws here, before the try.
            dataSize = dataSize.ToUpper().Replace("O", "0");
            long lst_Len = 0;
            try
            {
                if (dataSize.Contains("G"))
                {
                    // Only the text before the last unit letter is parsed, and Convert.ToInt64
                    // rounds the product, so "1.5G" becomes 1610612736.
                    lst_Len = Convert.ToInt64(double.Parse(dataSize.Substring(0, dataSize.LastIndexOf("G"))) * 1024 * 1024 * 1024);
                }
                else if (dataSize.Contains("M"))
                {
                    lst_Len = Convert.ToInt64(double.Parse(dataSize.Substring(0, dataSize.LastIndexOf("M"))) * 1024 * 1024);
                }
                else if (dataSize.Contains("K"))
                {
                    lst_Len = Convert.ToInt64(double.Parse(dataSize.Substring(0, dataSize.LastIndexOf("K"))) * 1024);
                }
                else if (dataSize.Contains("B"))
                {
                    lst_Len = Convert.ToInt64(double.Parse(dataSize.Substring(0, dataSize.LastIndexOf("B"))));
                }
                return lst_Len;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public static string FormatBool(bool value, int formatType)
        {
            // formatType 1 yields 有/无; any other value yields 是/否.
            switch (formatType)
            {
                case 1:
                    if (value) return "有";
                    else return "无";
                default:
                    if (value) return "是";
                    else return "否";
            }
        }

        public static string getSubByte(byte[] source, int start, int length)
        {
            // Copies length bytes starting at start into a new array and decodes them with
            // Encoding.Default. It then strips NUL characters and surrounding whitespace, which
            // suits zero-padded fixed-width text. A range past the end of source throws
            // IndexOutOfRangeException.
            byte[] dst = new byte[length];
            for (int i = start + length, j = start; j < i; j++)
            {
                dst[j - start] = source[j];
            }
            string st = new string(Encoding.Default.GetChars(dst)).Replace("\0", "").Trim();
            return st;
        }

        public static string changeChar(string filename)
        {
            // Doubles every single quote, so "it's" becomes "it''s", the form a single-quoted SQL
            // literal needs. A null argument throws.
            return filename.ToString().Replace("'", "''");
        }
        public static string ChangeChar(string filename)
        {
            // Maps the right curly quote and the full-width parentheses, exclamation mark and
            // question mark to their ASCII forms.
            return filename.ToString().Replace("’", "'").Replace("（", "(").Replace("）", ")").Replace("！", "!").Replace("？", "?");
        }

        //返回md5 十六个字符
        public static string GetMd5Hash(string input)
        {

            // Hashes the input's Encoding.Default bytes and keeps the 16 lowercase hex characters
            // starting at index 8, which are the middle 8 bytes of the 16-byte digest. Because of
            // the code page, the same string can hash differently on another system.
            MD5 md5Hash = MD5.Create();
            byte[] tb = Encoding.Default.GetBytes(input);
            byte[] data = md5Hash.ComputeHash(tb);

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }
            // Return the hexadecimal string.
            return sBuilder.ToString().Substring(8, 16);
        }
        /// <summary>
        /// 截取字符串
        /// </summary>
        /// <param name="index">长度</param>
        /// <param name="text">字符串</param>
        /// <returns></returns>
        public static string CutString(int index, string text)
        {
            try
            {
                if (text == null)
                {
                    return string.Empty;
                }
                // The result is the first index characters plus "...", so index 5 with "abcdefg"
                // gives "abcde...", of length 8. A negative index makes Substring throw, which the
                // catch turns into an empty string.
                if (text.Length > index)
                {
                    text = text.Substring(0, index) + "...";
                }
                return text;
            }
            catch
            {
                return string.Empty;
            }
        }

        

        #region 精确两位小数
        public static float GetFloat(float f)
        {
            // Math.Round uses banker's rounding, so 0.125f times 100 is 12.5, which rounds to 12
            // and returns 0.12. The result is the nearest float to that two-decimal value, not an
            // exact one.
            int tmp = (int)Math.Round((f * 100));
            return (float)(tmp / 100.0);
        }
        #endregion
    }

}
