/*
 * Writes publisher names, then publisher IDs, from LocalCache.PublisherCache into a resource-list
 * file starting at a given address, and keeps the byte length of each part. Both loops walk the
 * same rows in the same order, so the n-th name and the n-th ID belong together. When
 * LMSysEnvironment.CurrentModelID is 48, both loops stop after index 31, so at most 32 entries are
 * written in each part.
 */
using System.Text;
using System.IO;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.SysEnvironments.LMSys;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.ResourceList
{
    /// <summary>
    /// 下载助手出版社块V1_0
    /// </summary>
    public class DARPublisherBlockV1_0
    {
        /// <summary>
        /// 分隔符
        /// </summary>
        private string separator = "0";

        /// <summary> 出版社名称块长度 </summary>
        private uint publisherNameBlockLength;
        /// <summary> 出版社ID块长度 </summary>
        private uint publisherIDBlockLength;

        /// <summary>
        /// 获取出版社名称块长度
        /// </summary>
        public uint PublisherNameBlockLength
        {
            get
            {
                return this.publisherNameBlockLength;
            }
        }

        /// <summary>
        /// 获取出版社ID块长度
        /// </summary>
        public uint PublisherIDBlockLength
        {
            get
            {
                return this.publisherIDBlockLength;
            }
        }

        /// <summary>
        /// 向Stream写数据
        /// </summary>
        /// <param name="binaryWriter">打开的文件二进制流</param>
        /// <param name="publisherBlockAddress">出版社块起始地址</param>
        public void WriteFile(BinaryWriter binaryWriter, uint publisherBlockAddress)
        {
            // The name part starts exactly at publisherBlockAddress. The ID part follows straight
            // after the last name, with no padding between them.
            binaryWriter.BaseStream.Position = publisherBlockAddress;

            //写出版社名称块,与ModelID有关，该机型只写前32个出版社
            for (int publisherID = 0; publisherID < LocalCache.PublisherCache.Rows.Count; publisherID++)
            {
                string publisherName = CustomConvert.ToString(LocalCache.PublisherCache.Rows[publisherID]["_Name"]);
                // Each name is followed by the one-character string "0" as its separator; this is
                // the digit character, not a zero byte.
                binaryWriter.Write((publisherName + this.separator).ToCharArray());

                // Length counts GB2312 bytes of name plus separator, so it matches what was
                // written only when binaryWriter uses GB2312. Both length fields are only ever
                // added to, so a second call adds onto the first totals.
                publisherNameBlockLength += (uint)Encoding.GetEncoding("GB2312").GetByteCount(publisherName + separator);

                if (LMSysEnvironment.CurrentModelID == 48 && publisherID == 31)
                {
                    break;
                }
            }

            //写出版社ID块,与ModelID有关，该机型只写前32个出版社
            for (int publisherID = 0; publisherID < LocalCache.PublisherCache.Rows.Count; publisherID++)
            {
                int publisher = CustomConvert.ToInt(LocalCache.PublisherCache.Rows[publisherID]["_ID"]);
                binaryWriter.Write(publisher);

                // Each ID is a four-byte int. With model 48 and 40 cached publishers, 32 IDs are
                // written and this length ends at 32 × 4 = 128.
                publisherIDBlockLength += 4;

                if (LMSysEnvironment.CurrentModelID == 48 && publisherID == 31)
                {
                    break;
                }
            }
        }
    }
}
