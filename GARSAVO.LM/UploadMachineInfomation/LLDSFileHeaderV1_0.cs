using System;

namespace GARSAVO.LM.UploadMachineInfomation
{
    /// <summary>
    /// 学习记录文件头：记录条数（UInt32），其后是 RecordCount 条 32 字节的记录
    /// </summary>
    public class LLDSFileHeaderV1_0
    {
        private UInt32 recordCount = 0; //记录条数

        public UInt32 RecordCount
        {
            get { return recordCount; }
        }

        /// <summary>
        /// 读取文件头
        /// </summary>
        /// <param name="binaryReader"></param>
        public void Read(System.IO.BinaryReader binaryReader)
        {
            recordCount = binaryReader.ReadUInt32();
        }
    }
}
