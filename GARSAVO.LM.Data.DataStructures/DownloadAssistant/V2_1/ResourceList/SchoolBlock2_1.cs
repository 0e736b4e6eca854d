/*
 * Writes each row of the school cache, in table order, as consecutive "<*id*>name~" strings from
 * the given address. Their GB2312 byte counts are summed into Length, which the caller uses to
 * place the next block.
 */
using System.Text;
using System.IO;

using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList
{
    /// <summary>
    /// 学校类别块类
    /// </summary>
    internal class SchoolBlock2_1
    {
        /// <summary>
        /// 类别的分隔符
        /// </summary>
        private string separator = "~";
        /// <summary>
        /// 学校类别块段长度  Length
        /// </summary>
        private uint length;
        /// <summary>
        /// 学校类别块段长度 Length
        /// </summary>
        public uint Length
        {
            get
            {
                return (this.length);
            }
        }

        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="binaryWriter">写入器</param>
        /// <param name="schoolBlockAddress">学校类别块的偏移量</param>
        public void WriteFile(BinaryWriter binaryWriter, uint schoolBlockAddress)
        {
            //移动位置到学校类别块
            binaryWriter.BaseStream.Position = schoolBlockAddress;

            // Rows are taken unsorted, unlike the subject and publisher blocks, and the count is
            // reread from the cache on every pass.
            for (int i = 0; i < LocalCache.SchoolCache.Rows.Count; i++)
            {
                string id = CustomConvert.ToString(LocalCache.SchoolCache.Rows[i]["_ID"]);
                string name = CustomConvert.ToString(LocalCache.SchoolCache.Rows[i]["_Name"]);
                // Example: ID 3 with name Xyz gives "<*3*>Xyz~", adding 9 bytes to Length, which
                // is never reset between calls.
                string gradeString = string.Format("<*{0}*>{1}{2}", id, name, separator);
                //写入学校类别数据
                binaryWriter.Write(gradeString.ToCharArray());
                //修改学校类别块长度

                this.length += (uint)(System.Text.Encoding.GetEncoding("GB2312").GetByteCount(gradeString));
            }
        }
    }
}
