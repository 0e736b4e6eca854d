/*
 * Lays out a list of Resource2_1 records in three parallel regions: fixed-size records packed from
 * the resource block address, plus name and content-summary text regions that each resource writes
 * at running addresses.
 */
using System.Collections.Generic;
using System.IO;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList
{
    /// <summary> 
    /// 下载助手资源清单二进制文件资源V2_1
    /// </summary> 
    class ResourceBlock2_1
    {
        /// <summary> 资源集合V2_1 </summary>
        private List<Resource2_1> resources = new List<Resource2_1>();

        /// <summary> 资源集合V2_1 </summary>
        public List<Resource2_1> Resources
        {
            get { return resources; }
        }

        /// <summary>
        /// 从DownloadListResourceV2_1s属性按V2_1格式向Stream写数据
        /// </summary>
        /// <param name="binaryWriter">打开的文件二进制流</param>
        /// <param name="resourceBlockAddress">资源块起始地址</param>
        /// <param name="nameAddress">资源名称块起始地址</param>
        /// <param name="contentSummaryAddress">资源内容简介块起始地址</param>
        public void WriteFile(BinaryWriter binaryWriter, uint resourceBlockAddress, uint nameAddress, uint contentSummaryAddress)
        {
            binaryWriter.BaseStream.Position = resourceBlockAddress;

            for(int id = 0 ; id < this.Resources.Count ; id ++ )
            {
                // Record id sits at resourceBlockAddress + StructSize × id. The current name and
                // summary addresses are passed in so the record can point at its text.
                this.resources[id].WriteFile(binaryWriter, 
                    resourceBlockAddress + Resource2_1.StructSize * (uint)id, nameAddress, contentSummaryAddress);

                // Each address advances by this resource's lengths. If the first name takes 10
                // bytes, the second name starts at nameAddress + 10.
                nameAddress += this.resources[id].NameLength;
                contentSummaryAddress += this.resources[id].ContentSummaryLength;
            }
        }
    }
}
