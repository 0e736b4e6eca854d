/*
 * Writes the subject list as a run of GB2312 text entries starting at a given offset. It
 * accumulates the bytes written in Length, which callers use to place the next block.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList
{
    class SubjectBlock
    {
        private String separator = "~";

        private uint length = 0;

        /// <summary>
        /// 当前长度，用于写入文档时的偏移量设置
        /// </summary>
        public uint Length
        {
            get { return length; }
        }

        /// <summary>
        /// 写入文档
        /// </summary>
        /// <param name="binaryWriter">BinaryWriter对象</param>
        /// <param name="subjectBlockAddress">开始寻址</param>
        public void WriteFile(BinaryWriter binaryWriter, uint subjectBlockAddress)
        {
            binaryWriter.BaseStream.Position = subjectBlockAddress;
            // Entries are written in the row order that DataProcessing.SorGSPDataTable returns for
            // the subject cache.
            DataRowCollection rows = DataProcessing.SorGSPDataTable(LocalCache.SubjectCache);
            int count = rows.Count;
            for (int i = 0; i < rows.Count; i++)
            {
                String id = CustomConvert.ToString(rows[i]["_ID"]);
                String name = CustomConvert.ToString(rows[i]["_Name"]);
                // Each entry is the ID wrapped in <* *>, then the name, then the separator: ID 3
                // and name Art give "<*3*>Art~", which is 9 bytes.
                String value = String.Format("<*{0}*>{1}{2}", id, name, separator);
                binaryWriter.Write(value.ToCharArray());
                // Length is never reset, so a second WriteFile on the same instance adds to the
                // first total. It counts GB2312 bytes, which matches the stream only when the
                // writer also encodes GB2312.
                length += (uint)Encoding.GetEncoding("GB2312").GetByteCount(value);
            }
        }
    }
}
