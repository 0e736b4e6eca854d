/*
 * Writes every cached publisher, in the order SorGSPDataTable returns, as consecutive
 * "<*id*>name~" strings starting at the given address. Their GB2312 byte counts are totalled into
 * Length, which the caller uses to place the next block.
 */
using System.Text;
using System.Data;
using System.IO;

using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList
{
    /// <summary>
    /// 出版社块类
    /// </summary>
    internal class PublisherBlock
    {
        /// <summary>
        /// 出版社分隔符
        /// </summary>
        private string separator = "~";
        /// <summary>
        /// 出版社块段长度  Length
        /// </summary>
        private uint length;
        /// <summary>
        /// 出版社块段长度 Length
        /// </summary>
        public uint Length
        {
            get
            {
                return (this.length);
            }
        }

        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="binaryWriter">二进制数据写入器</param>
        /// <param name="publisherBlockAddress">出版社块的位置</param>
        public void WriteFile(BinaryWriter binaryWriter, uint publisherBlockAddress)
        {
            //移动位置到出版社块
            binaryWriter.BaseStream.Position = publisherBlockAddress;
            DataRowCollection dataRowCollection = DataProcessing.SorGSPDataTable(LocalCache.PublisherCache);
            // Length is only added to and never reset, so one WriteFile per instance gives the
            // block's true size.
            int publisherCount = dataRowCollection.Count;
            for (int i = 0; i < publisherCount; i++)
            {
                string id = CustomConvert.ToString(dataRowCollection[i]["_ID"]);
                string name = CustomConvert.ToString(dataRowCollection[i]["_Name"]);
                // Example: ID 12 with name Abc gives "<*12*>Abc~", 10 bytes. The writer's own
                // encoding turns the chars into bytes, so the total matches the bytes written only
                // when that encoding is GB2312, as in DAResourceListFileV2_0.
                string publisherString = string.Format("<*{0}*>{1}{2}", id, name, separator);
                //写入出版社数据
                binaryWriter.Write(publisherString.ToCharArray());
                //修改出版社块长度
                this.length += (uint)(System.Text.Encoding.GetEncoding("GB2312").GetByteCount(publisherString));
            }
        }
    }
}
