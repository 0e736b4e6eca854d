/*
 * Parses one resource record of a V1.0 download list. The record opens with a 44-byte attribute
 * header: 28 bytes of counts and field addresses read by DADResourceAttributeInfoV1_0, then 16
 * reserved bytes. Five GB2312 text fields follow in sequence: URL, ID, name, root node name and
 * size. Each field's length is the gap between its address and the next field's address, and the
 * record end closes the last field; GetFieldLength rejects any gap that is negative or runs past
 * the stream.
 */
using System.Text;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Utilities.Helpers;



namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.DownloadList
{
    /// <summary>
    /// 资源下载列表资源块中对应资源的资源块，其大小根据资源属性块信息决定
    /// </summary>
    public class DADResourceV1_0
    {
        #region fields

        /// <summary>
        /// 资源属性资源块
        /// </summary>
        DADResourceAttributeInfoV1_0 daResourceAttributeInfoV1_0 = new DADResourceAttributeInfoV1_0();

        /// <summary>
        /// 统一资源定位符
        /// </summary>
        /// <remarks>实际使用GB2312编码</remarks>
        private string url = string.Empty;

        /// <summary>
        /// 名称
        /// </summary>
        /// <remarks>实际使用GB2312编码</remarks>
        private string name = string.Empty;


        /// <summary>
        /// ID
        /// </summary>
        /// <remarks>实际使用GB2312编码</remarks>
        private int id;


        /// <summary>
        /// 文件大小
        /// </summary>
        private uint size;


        /// <summary>
        /// 文件根节点名称
        /// </summary>
        /// <remarks>实际使用GB2312编码</remarks>
        private string fistNode = string.Empty;

        #endregion

        #region properties
        /// <summary>
        /// 统一资源定位符
        /// </summary>
        public string Url
        {
            get { return url; }
        }

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return id; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// 文件根节点名称
        /// </summary>
        public string FistNode
        {
            get { return fistNode; }
        }


        /// <summary>
        /// 文件大小
        /// </summary>
        public uint Size
        {
            get { return size; }
        }

        #endregion

        /// <summary>
        /// 读取资源属性资源块
        /// </summary>
        /// <param name="binaryReader"></param>
        /// <param name="resourceAddress"></param>
        /// <param name="resourceLength"></param>
        public void Read(System.IO.BinaryReader binaryReader, uint resourceAddress, uint resourceLength)
        {
            binaryReader.BaseStream.Position = resourceAddress;

            daResourceAttributeInfoV1_0.Read(binaryReader, resourceAddress);

            // Skips the 16 reserved bytes after the 28 just read, leaving the stream at the first
            // text field; fields are read from the current position, so the addresses only size
            // them.
            binaryReader.BaseStream.Seek(16, System.IO.SeekOrigin.Current);

            url = Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes(GetFieldLength(daResourceAttributeInfoV1_0.UrlRAddress, daResourceAttributeInfoV1_0.IDRAddress, binaryReader.BaseStream)));
            // ID and size are stored as text and become numbers only after decoding.
            id = CustomConvert.ToInt(Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes(GetFieldLength(daResourceAttributeInfoV1_0.IDRAddress, daResourceAttributeInfoV1_0.NameRAddress, binaryReader.BaseStream))));
            name = Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes(GetFieldLength(daResourceAttributeInfoV1_0.NameRAddress, daResourceAttributeInfoV1_0.FistNodeRAddress, binaryReader.BaseStream)));
            fistNode = Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes(GetFieldLength(daResourceAttributeInfoV1_0.FistNodeRAddress, daResourceAttributeInfoV1_0.SizeRAddress, binaryReader.BaseStream)));
            // The size field runs to the record end, resourceAddress plus resourceLength; for
            // example, a record at 1000 of length 120 with SizeRAddress 1110 gives a 10-byte
            // field.
            size = CustomConvert.ToUInt(Encoding.GetEncoding("GB2312").GetString(binaryReader.ReadBytes(GetFieldLength(daResourceAttributeInfoV1_0.SizeRAddress, (long)resourceAddress + resourceLength, binaryReader.BaseStream))));
        }

        /// <summary>
        /// 计算属性字段长度，并确认其不超出流的剩余长度
        /// </summary>
        private static int GetFieldLength(long start, long end, System.IO.Stream stream)
        {
            long length = end - start;
            // Rejects a reversed range, a length too large for the int that ReadBytes takes, and a
            // length longer than what remains after the current position.
            if (length < 0 || length > int.MaxValue || length > stream.Length - stream.Position)
            {
                throw new System.IO.InvalidDataException("Resource field length is out of range.");
            }
            return (int)length;
        }

    }
}
