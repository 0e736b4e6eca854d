/*
 * Reads a 6-byte time from a binary stream: a 16-bit year, then one byte each for month, day, hour
 * and minute. The values are stored without validation.
 */
using System;

namespace GARSAVO.LM.UploadMachineInfomation
{
    /// <summary>
    /// 时间类，也作为时间段的 起始 终止时间
    /// </summary>
    public class LLDSTimeStructV1_0
    {
        private Int16 year = 0;  //年
        private Byte month = 0;  //月
        private Byte day = 0;    //日
        private Byte hour = 0;   //时
        private Byte minute = 0; //分

        /// <summary>
        /// 2 + 1 + 1 + 1 + 1 = 6 bytes, the amount Read consumes.
        /// </summary>
        public static Int32 StructSize
        {
            get { return 6; }
        }

        public Int16 Year
        {
            get { return year; }
        }

        public Byte Month
        {
            get { return month; }
        }

        public Byte Day
        {
            get { return day; }
        }

        public Byte Hour
        {
            get { return hour; }
        }

        public Byte Minute
        {
            get { return minute; }
        }

        /// <summary>
        /// 读取时间（注册、消耗）
        /// </summary>
        /// <param name="binaryReader"></param>
        public void Read(System.IO.BinaryReader binaryReader)
        {
            // BinaryReader reads Int16 little-endian, so bytes 0x01 0x02 give 0x0201 = 513; the
            // order of these reads must match the stream layout.
            year = binaryReader.ReadInt16();
            month = binaryReader.ReadByte();
            day = binaryReader.ReadByte();
            hour = binaryReader.ReadByte();
            minute = binaryReader.ReadByte();
        }
    }
}
