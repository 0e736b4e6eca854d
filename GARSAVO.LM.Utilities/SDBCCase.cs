/*
 * Converts between half-width ASCII and full-width forms by a fixed code offset of 65248. Space is
 * mapped separately, to and from the ideographic space 12288.
 */
using System;

namespace GARSAVO.LM.Utilities
{
    /// <summary>
    /// 全角半角的相互转换。
    /// </summary>
    public class SDBCCase
    {
        /// <summary>
        /// 转全角的函数。
        /// </summary>
        /// <param name="value">输入数据。</param>
        /// <returns></returns>
        public static string ToSBCCase(string value)
        {
            char[] c = value.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == ' ')
                {
                    c[i] = Convert.ToChar(12288);
                }
                else if (c[i] < 127)
                {
                    // Every other char below 127 is shifted, including control characters, so 'A'
                    // (65) becomes 65313.
                    c[i] = Convert.ToChar(c[i] + 65248);
                }
            }
            return new string(c);
        }

        /// <summary>
        /// 转半角的函数。
        /// </summary>
        /// <param name="value">输入。</param>
        /// <returns></returns>
        public static string ToDBCCase(string value)
        {
            char[] c = value.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = Convert.ToChar(' ');
                }
                else if (c[i] > 65280 && c[i] < 65375)
                {
                    // Only codes 65281 to 65374 are shifted back, so the full-width forms of
                    // control characters that ToSBCCase produces stay as they are. 65313 becomes
                    // 'A'.
                    c[i] = Convert.ToChar(c[i] - 65248);
                }
            }
            return new string(c);
        }    
    }
}
