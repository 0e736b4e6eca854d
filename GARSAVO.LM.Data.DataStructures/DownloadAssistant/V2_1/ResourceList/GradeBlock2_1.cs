/*
 * Writes grades from LocalCache.GradeCache, in the order returned by
 * DataProcessing.SorGSPDataTable, as <*ID*>Name~ entries at a given address, and totals their
 * bytes in Length. The output format is the same as GradeBlock's.
 */
using System.Text;
using System.IO;
using System.Data;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList
{
    class GradeBlock2_1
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
                // With ID 7 and name Z, the entry is <*7*>Z~, which GB2312 counts as 7 bytes.
                string gradeIDAndName = "<*" + gradeID + "*>" + gradeName + separator;
                binaryWriter.Write(gradeIDAndName.ToCharArray());

                // The total grows on every call and is never reset. It matches the written bytes
                // only when binaryWriter also encodes with GB2312.
                length += (uint)Encoding.GetEncoding("GB2312").GetByteCount(gradeIDAndName);
            }
        }
    }
}
