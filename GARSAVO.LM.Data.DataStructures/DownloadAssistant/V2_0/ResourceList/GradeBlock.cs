/*
 * Writes the grade list from LocalCache.GradeCache as one run of text entries at a given address
 * and keeps the total byte count in Length. Each entry has the form <*ID*>Name~. Rows are written
 * in the order returned by DataProcessing.SorGSPDataTable, not in cache order.
 */
using System.Text;
using System.IO;
using System.Data;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList
{
    class GradeBlock
    {
        /// <summary>
        /// 分隔符
        /// </summary>
        private string separator = "~";

        /// <summary>
        /// 块长度
        /// </summary>
        private uint length;

        /// <summary>
        /// 块长度
        /// </summary>
        public uint Length
        {
            get
            {
                return this.length;
            }
        }

        /// <summary>
        /// 写块
        /// </summary>
        /// <param name="binaryWriter"></param>
        /// <param name="gradeBlockAddress"></param>
        public void WriteFile(BinaryWriter binaryWriter, uint gradeBlockAddress)
        {
            binaryWriter.BaseStream.Position = gradeBlockAddress;

            DataRowCollection rows = DataProcessing.SorGSPDataTable(LocalCache.GradeCache);

            int rowCount = rows.Count;
            for (int rowID = 0; rowID < rowCount; rowID++)
            {
                string gradeID = CustomConvert.ToString(rows[rowID]["_ID"]);
                string gradeName = CustomConvert.ToString(rows[rowID]["_Name"]);
                // With ID 3 and name 一年级, the entry is <*3*>一年级~. GB2312 counts that as 2 + 1 + 2
                // + 6 + 1 = 12 bytes.
                string gradeIDAndName = "<*" +  gradeID + "*>" + gradeName + separator;
                binaryWriter.Write(gradeIDAndName.ToCharArray());

                // Length is counted in GB2312 bytes and only ever added to. It equals the bytes
                // written when the writer uses GB2312, and a second call adds onto the first
                // total.
                length += (uint)Encoding.GetEncoding("GB2312").GetByteCount(gradeIDAndName);
            }
        }
    }
}
