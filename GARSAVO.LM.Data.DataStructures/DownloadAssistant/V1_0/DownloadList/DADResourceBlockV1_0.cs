/*
 * Loads every resource of a V1.0 download list. For each position it reads the fixed-size index
 * entry, follows that entry's address and length to parse the resource record, then adds the
 * record to a list and its index entry to a dictionary keyed by resource ID. Both collections are
 * only appended to, so calling Read twice on one instance accumulates entries.
 */
using System.Collections.Generic;
using System.IO;



namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.DownloadList
{
    /// <summary>
    /// 资源下载列表资源块
    /// </summary>
    public class DADResourceBlockV1_0
    {
        #region fileds

        /// <summary>
        /// 资源索引结构
        /// key:资源ID
        /// value:资源索引结构
        /// </summary>
        Dictionary<long, DADResourceIndexV1_0> daResourceIndexV1_0s = new Dictionary<long, DADResourceIndexV1_0>();

        List<DADResourceV1_0> datResourceV1_0 = new List<DADResourceV1_0>();
        #endregion

        #region properties
        /// <summary>
        /// 资源索引结构
        /// </summary>
        public Dictionary<long, DADResourceIndexV1_0> DAResourceIndexV1_0s
        {
            get { return daResourceIndexV1_0s; }
        }

        /// <summary>
        /// 资源
        /// </summary>
        public List<DADResourceV1_0> DADResourceV1_0s
        {
            get { return datResourceV1_0; }
        }
        #endregion

        /// <summary>
        /// 读取资源下载列表的资源块
        /// </summary>
        /// <param name="binaryReader"></param>
        /// <param name="resourceNumber"></param>
        public void Read(BinaryReader binaryReader, int resourceNumber)
        {
            for (int i = 0; i < resourceNumber; i++)
            {
                //读取资源信息块结构
                DADResourceIndexV1_0 daResourceIndexV1_0 = new DADResourceIndexV1_0((uint)i);
                // Index entries sit back to back right after the file header, so entry i starts at
                // the header size plus i index sizes; entry 0 starts where the header ends.
                daResourceIndexV1_0.Read(binaryReader, DADFileHeaderV1_0.StructSize + (uint)(DADResourceIndexV1_0.StructSize * i));

                //读取资源块
                DADResourceV1_0 daResourceV1_0 = new DADResourceV1_0();
                daResourceV1_0.Read(binaryReader, daResourceIndexV1_0.ResourceAddress, daResourceIndexV1_0.ResourceLength);

                // For a duplicate ID the dictionary keeps the first index entry, while the list
                // still gets every record, so the two counts can differ.
                if (!daResourceIndexV1_0s.ContainsKey(daResourceV1_0.ID))
                {
                    daResourceIndexV1_0s.Add(daResourceV1_0.ID, daResourceIndexV1_0);
                }

                datResourceV1_0.Add(daResourceV1_0);
            }
        }
    }
}
