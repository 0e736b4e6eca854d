/*
 * Holds one fixed-size usage record read from a binary stream: a 16-byte name field, then start
 * and end times, then 4 reserved bytes that are skipped.
 */
using System;

namespace GARSAVO.LM.UploadMachineInfomation
{
    public class LLDSRecordV1_0
    {
        /// <summary>
        /// Replaced by the array Read returns, which is shorter than 16 bytes if the stream ends
        /// early.
        /// </summary>
        private Byte[] subject = new Byte[16];//课程 素材名称

        private LLDSTimeStructV1_0 enterT = new LLDSTimeStructV1_0();//使用开始时间
        private LLDSTimeStructV1_0 exitT = new LLDSTimeStructV1_0();//使用结束时间

        private Byte[] reserve = new Byte[4];//保留

        /// <summary>
        /// 16 + 6 + 6 + 4 = 32 bytes, matching what Read consumes from the stream.
        /// </summary>
        public static Int32 StructSize
        {
            get { return 32; }
        }

        public Byte[] Subject
        {
            get { return subject; }
        }
        public LLDSTimeStructV1_0 EnterT
        {
            get { return enterT; }
        }
        public LLDSTimeStructV1_0 ExitT
        {
            get { return exitT; }
        }

        /// <summary>
        /// 读取消耗记录
        /// </summary>
        /// <param name="binaryReader"></param>
        public void Read(System.IO.BinaryReader binaryReader)
        {
            //读取课程 素材名称
            subject = binaryReader.ReadBytes(16);

            //读取使用开始时间
            enterT.Read(binaryReader);

            //读取使用结束时间
            exitT.Read(binaryReader);

            //保留
            binaryReader.BaseStream.Seek(4, System.IO.SeekOrigin.Current);
        }
    }
}
