/*
 * Writes the school list from LocalCache.SchoolCache as one run of <*ID*>Name~ entries at a given
 * address and keeps the total byte count in Length.
 */
using System.Text;
using System.IO;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList
{
    class SchoolBlock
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
        /// <param name="schoolBlockAddress"></param>
        public void WriteFile(BinaryWriter binaryWriter, uint schoolBlockAddress)
        {
            binaryWriter.BaseStream.Position = schoolBlockAddress;

            // Rows are written in cache order; GradeBlock sorts its rows first, but this block
            // does not. An empty cache writes nothing and leaves Length at 0.
            int rowCount = LocalCache.SchoolCache.Rows.Count;
            for (int rowID = 0; rowID < rowCount; rowID++)
            {
                string schoolID = CustomConvert.ToString(LocalCache.SchoolCache.Rows[rowID]["_ID"]);
                string schoolName = CustomConvert.ToString(LocalCache.SchoolCache.Rows[rowID]["_Name"]);
                // With ID 12 and name A, the entry is <*12*>A~, which is 8 bytes.
                string schoolIDAndName = "<*" + schoolID + "*>" + schoolName + separator;
                binaryWriter.Write(schoolIDAndName.ToCharArray());

                // Length is counted in GB2312 bytes and only grows, so it matches the bytes
                // written only for a GB2312 writer and a single call.
                length += (uint)Encoding.GetEncoding("GB2312").GetByteCount(schoolIDAndName);
            }
        }
    }
}
