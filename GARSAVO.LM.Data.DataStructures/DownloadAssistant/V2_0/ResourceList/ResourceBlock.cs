/*
 * Holds the resources of a V2.0 resource list and writes their fixed-size records one after
 * another, giving each record its place in the name area and the content summary area.
 */
using System.Collections.Generic;
using System.IO;



namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList
{
    internal class ResourceBlock
    {
        private List<Resource> resources = new List<Resource>();

        public List<Resource> Resources
        {
            get { return resources; }
        }

        /// <summary>
        /// 写入资源列表一级资源块
        /// </summary>
        /// <param name="binaryWriter"></param>
        /// <param name="resourceBlockAddress"></param>
        /// <param name="nameAddress"></param>
        /// <param name="contentSummaryAddress"></param>
        public void WriteFile(BinaryWriter binaryWriter, uint resourceBlockAddress, uint nameAddress, uint contentSummaryAddress)
        {
            binaryWriter.BaseStream.Position = resourceBlockAddress;
            for (int i = 0; i < Resources.Count; i++)
            {
                // Record i sits at resourceBlockAddress plus i record sizes, and its name and
                // summary addresses are running totals: with nameAddress 5000 and a first
                // NameLength of 12, the second resource gets 5012.
                resources[i].WriteFile(binaryWriter, resourceBlockAddress + (uint)(Resource.StructSize * i), nameAddress, contentSummaryAddress);
                //递增资源名称地址
                nameAddress += resources[i].NameLength;
                //递增内容提要块地址
                contentSummaryAddress += resources[i].ContentSummaryLength;
            }
        }
    }
}
