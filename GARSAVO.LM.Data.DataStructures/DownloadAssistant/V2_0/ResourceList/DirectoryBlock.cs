/*
 * Holds the V2.0 directory records and writes them as fixed-size entries, telling each one where
 * its name goes in a packed name area. Name positions advance by the same NameLength values, in
 * the same order, that InitializeDirectoryBlock summed into each record's name offset, so the two
 * agree.
 */
using System.Collections.Generic;
using System.IO;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList
{
    /// <summary>
    /// 目录块
    /// </summary>
    internal class DirectoryBlock
    {
        /// <summary>
        /// 目录的容器
        /// </summary>
        private List<Directory> directorys = new List<Directory>();
        /// <summary>
        /// 目录的容器
        /// </summary>
        /// <value>目录的容器。</value>
        public List<Directory> Directorys
        {
            get
            {
                return (this.directorys);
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
            for (int i = 0; i < directorys.Count; i++)
            {
                directorys[i].WriteFile(binaryWriter, directoryBlockAddress + (uint)(Directory.StructSize * i), directoryNameAddress);
                // There is no padding between names; the block is aligned only at its end, by
                // InitializeBlockInfo.
                directoryNameAddress += directorys[i].NameLength;
            }
        }
    }
}
