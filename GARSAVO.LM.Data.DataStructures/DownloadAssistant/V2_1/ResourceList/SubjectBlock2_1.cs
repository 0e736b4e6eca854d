/*
 * Writes every cached subject, sorted by SorGSPDataTable, as consecutive "<*id*>name~" strings
 * starting at the given address. Each string's GB2312 byte count is added to Length so the caller
 * can place the following block.
 */
using System.Text;
using System.Data;
using System.IO;

using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList
{
    /// <summary>
    /// 科目块类
    /// </summary>
    internal class SubjectBlock2_1
    {
        /// <summary>
        /// 科目分隔符
        /// </summary>
        private string separator = "~";
        /// <summary>
        /// 科目块段长度  Length
        /// </summary>
        private uint length;
        /// <summary>
        /// 科目块段长度 Length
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
        /// <param name="binaryWriter">二进制数据写入器</param>
        /// <param name="subjectBlockAddress">科目块的位置</param>
        public void WriteFile(BinaryWriter binaryWriter, uint subjectBlockAddress)
        {
            //移动位置到科目块
            binaryWriter.BaseStream.Position = subjectBlockAddress;
            // The sorted row collection is taken once before the loop, and its count fixes the
            // number of entries written.
            DataRowCollection dataRowCollection = DataProcessing.SorGSPDataTable(LocalCache.SubjectCache);
            int subjectCount = dataRowCollection.Count;
            for (int i = 0; i < subjectCount; i++)
            {
                string id = CustomConvert.ToString(dataRowCollection[i]["_ID"]);
                string name = CustomConvert.ToString(dataRowCollection[i]["_Name"]);
                // Example: ID 7 with name Math gives "<*7*>Math~", 10 bytes. The writer encodes
                // the chars itself, so Length matches the bytes written only when its encoding is
                // GB2312. Length is never reset, so WriteFile should run once per instance.
                string subjectString = string.Format("<*{0}*>{1}{2}", id, name, separator);
                //写入科目数据
                binaryWriter.Write(subjectString.ToCharArray());
                //修改科目块长度

                this.length += (uint)(System.Text.Encoding.GetEncoding("GB2312").GetByteCount(subjectString));
            }
        }
    }
}
