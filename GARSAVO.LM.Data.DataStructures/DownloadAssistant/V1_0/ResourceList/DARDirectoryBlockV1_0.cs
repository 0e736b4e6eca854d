/*
 * Holds the V1.0 directory records in list order and writes them as a table of fixed-size entries,
 * telling each entry where its name goes in a packed name area.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.ResourceList
{
    /// <summary>
    /// 指导书目录块V1.0
    /// </summary>
    public class DARDirectoryBlockV1_0
    {
        /// <summary>
        /// 指导书目录块数据结构的容器
        /// </summary>
        private List<DARDirectoryV1_0> daDirectoryV1_0s = new List<DARDirectoryV1_0>();
        /// <summary>
        /// 指导书目录块数据结构的容器
        /// </summary>
        /// <value>指导书目录块数据结构的容器。</value>
        public List<DARDirectoryV1_0> DADirectoryV1_0s
        {
            get
            {
                return (this.daDirectoryV1_0s);
            }
        }

        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="binaryWriter">二进制数据写入器</param>
        /// <param name="directoryBlockAddress">目录块的地址</param>
        /// <param name="directoryNameAddress">目录名称块的地址</param>
        public void WriteFile(BinaryWriter binaryWriter, uint directoryBlockAddress, uint directoryNameAddress)
        {
            for (int i = 0; i < daDirectoryV1_0s.Count; i++)
            {
                // Entry i is placed at the block address plus i record sizes, so entry 2 starts
                // two StructSize steps past the base.
                daDirectoryV1_0s[i].WriteFile(binaryWriter, directoryBlockAddress + (uint)(DARDirectoryV1_0.StructSize * i), directoryNameAddress);
                // Names are packed back to back with no padding, so the next name starts after
                // this one's GB2312 byte count, which is two bytes for each Chinese character.
                directoryNameAddress += (uint)(System.Text.Encoding.GetEncoding("GB2312").GetByteCount(daDirectoryV1_0s[i].Name));
            }
        }
    }
}
