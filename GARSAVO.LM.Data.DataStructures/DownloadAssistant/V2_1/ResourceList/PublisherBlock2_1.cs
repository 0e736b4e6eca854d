/*
 * Writes the publisher table from the local cache as one run of text entries starting at a given
 * stream position, and totals the bytes written. Rows come from DataProcessing.SorGSPDataTable
 * applied to LocalCache.PublisherCache and are written in the order it returns them. Each row
 * becomes "<*ID*>Name" followed by the separator.
 */
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;

using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Models;
namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList
{
    internal class PublisherBlock2_1
    {
        /// <summary>
        /// Running total that WriteFile adds to and never resets, so a second call adds to the
        /// first call's total.
        /// </summary>
        private uint length;
        public uint Length
        {
            get
            {
                return length;
            }
        }

        public void WriteFile(BinaryWriter binaryWriter, uint publisherBlockAddress)
        {
            binaryWriter.BaseStream.Position = publisherBlockAddress;

            System.Data.DataRowCollection drc = DataProcessing.SorGSPDataTable(LocalCache.PublisherCache);

            for (int i = 0, j = drc.Count; i < j; i++)
            {
                string ID = CustomConvert.ToString(drc[i]["_ID"]);
                string Name = CustomConvert.ToString(drc[i]["_Name"]);

                // For ID "3" and name "AB" the entry is "<*3*>AB~", 8 GB2312 bytes, which is the
                // amount added to length.
                string sr = string.Format("<*{0}*>{1}{2}", ID, Name, separator);
                binaryWriter.Write(sr.ToCharArray());
                // Counts GB2312 bytes, while the entry itself is encoded by the writer, so the
                // total matches the bytes written only when the writer uses GB2312; an empty table
                // writes nothing and adds nothing.
                length += (uint)Encoding.GetEncoding("GB2312").GetByteCount(sr);
            }
        }
        #region 分割符

        private string separator = "~";

        #endregion
    }
}
