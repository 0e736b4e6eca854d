using System.Collections.Generic;
using System.IO;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.ResourceList
{
    /// <summary>
    /// 下载助手资源列表纯文本文件资源
    /// </summary>
    public class DARResourceBlockV1_0
    {
        /// <summary>
        /// 下载助手资源索引V1_0集合
        /// </summary>
        private List<DARResourceIndexV1_0> daResourceIndexV1_0s = new List<DARResourceIndexV1_0>();

        /// <summary>
        /// 下载助手资源V1_0集合
        /// </summary>
        private List<DARResourceV1_0> daResourceV1_0s = new List<DARResourceV1_0>();

        /// <summary>
        /// 下载助手资源索引V1_0集合
        /// </summary>
        public List<DARResourceIndexV1_0> DAResourceIndexV1_0s
        {
            get
            {
                return daResourceIndexV1_0s;
            }
        }

        /// <summary>
        /// 下载助手资源V1_0集合
        /// </summary>
        public List<DARResourceV1_0> DAResourceV1_0s
        {
            get
            {
                return daResourceV1_0s;
            }
        }

        #region 方法

        #region 写文件

        /// <summary>
        /// 从DownloadListResourceV1_0s属性按V1_0格式向Stream写数据
        /// </summary>
        /// <param name="binaryWriter">打开的文件二进制流</param>
        /// <param name="resourceBlockAddress">资源块起始地址</param>
        /// <param name="resourceAddress">资源起始地址</param>
        public void WriteFile(BinaryWriter binaryWriter, uint resourceBlockAddress, uint resourceAddress)
        {
            // Index i and resource i are paired by position, so DAResourceV1_0s needs at least as
            // many entries as DAResourceIndexV1_0s.
            for (int resourceID = 0; resourceID < DAResourceIndexV1_0s.Count; resourceID++)
            {
                // Shifts each stored relative address past the whole index table; with 3 indexes,
                // every address moves by 3 × StructSize. The change is undone after the index is
                // written, so another call shifts from the same base.
                var originalRAddress = this.DAResourceIndexV1_0s[resourceID].ResourceRAddress;
                this.DAResourceIndexV1_0s[resourceID].ResourceRAddress += (uint)daResourceIndexV1_0s.Count * (uint)DARResourceIndexV1_0.StructSize;
                this.DAResourceIndexV1_0s[resourceID].WriteFile(binaryWriter, resourceBlockAddress + (uint)DARResourceIndexV1_0.StructSize * (uint)resourceID);
                this.DAResourceIndexV1_0s[resourceID].ResourceRAddress = originalRAddress;
                this.daResourceV1_0s[resourceID].WriteFile(binaryWriter, resourceAddress);

                // Resources are packed end to end, each starting where the previous one's
                // StructSize ends.
                resourceAddress += this.daResourceV1_0s[resourceID].StructSize;
            }
        }

        #endregion

        #endregion
    }
}
