/*
 * Reads a 32-byte record from the start of a file, reverses an XOR encoding on some of its fields
 * against the ConstCommon.EncodeData table, and returns the decoded machine id as text. GetSn
 * drives the sequence: it opens the file, calls Read to fill the fields, then calls DecodeSnData
 * to decode them in place. Decoding relies on Read having run first.
 */
using System;
using System.IO;
using GARSAVO.LM.ServiceAuxiliaryModules.UploadMachineInfomation.Common;

namespace GARSAVO.LM.UploadMachineInfomation
{ 
    public class EncrySnV1_0
    {
        
        #region 名称
         private uint coltd;
         private uint magicid;
         private uint mathineid;
         /// <summary>
         /// Starts as an empty 16-byte buffer. Read replaces it with the array returned by
         /// ReadBytes.
         /// </summary>
         private byte[] sndata =new byte[16];
         private uint checksum;
         public int SnSize
         {
             get { return EncrySnV1_0.snSize;  }
         }
         public uint Coltd
         {
             get { return coltd; }
             set { coltd = value; }
         }
         public uint Magicid
         {
             get { return magicid; }
             set { magicid = value; }
         }
         public uint Mathineid
         {
             get { return mathineid; }
             set { mathineid = value; }
         }
         public byte[] Sndata
         {
             get { return sndata; }
             set { sndata = value; }
         }
         public uint Checksum
         {
             get { return checksum; }
             set { checksum = value; }
         }
        #endregion
       
        /// <summary>
        /// 32 bytes: four uint fields of 4 bytes each (16 bytes) plus the 16 bytes of sndata.
        /// </summary>
        private static int snSize = 32;
        /// <summary>
        /// The reads must stay in this order to match the record layout. BinaryReader reads
        /// little-endian. A uint past the end of the stream throws EndOfStreamException. ReadBytes
        /// near the end can return fewer than 16 bytes.
        /// </summary>
        public void Read(BinaryReader br)
        {
            coltd = br.ReadUInt32();
            magicid = br.ReadUInt32();
            mathineid = br.ReadUInt32();

            sndata = br.ReadBytes(16);
            
            checksum = br.ReadUInt32();
        }
        internal string GetSn(string pFilePath)
        {
            FileStream sourceFstr = null;
            BinaryReader sourceBr = null;
            // Returned unchanged when the file does not exist or when any step below throws,
            // because the catch swallows every exception.
            string ress = "123456";
            string _fileName;
            _fileName = pFilePath;
          
           
            try
            {
                if (File.Exists(_fileName))
                {
                    sourceFstr = new FileStream(_fileName, FileMode.Open, FileAccess.ReadWrite);
                    sourceBr = new BinaryReader(sourceFstr);
                    //此流的数据只读取1个Encry,即从头开始读取32 Byte
                    sourceFstr.Seek(0, SeekOrigin.Begin); //定位到文件起始处
                    this.Read(sourceBr);

                    // Has to follow Read, since it XORs the values Read just stored.
                    this.DecodeSnData(this.SnSize);

                    // The decoded machine id as a decimal string.
                    ress = this.Mathineid.ToString();
                }
               
            }
            catch (Exception)
            {
                
            }
           
            finally
            {
                if (sourceFstr != null)
                {
                    // The stream is closed before the reader that wraps it. Both closes are
                    // skipped when a value is still null.
                    sourceFstr.Close();
                }
                if (sourceBr != null)
                {
                    sourceBr.Close();
                }
            }
           
            return ress;

        }

        internal void DecodeSnData(int length)
        {
            int i = 0, pos = 0;
            pos = 0;
            // With length 32 this runs 8 times, one pass per 4-byte word. Words 3 to 6 cover
            // sndata and fall through every branch, so sndata is left as read.
            int loop = length / sizeof(uint);
            for (i=0; i<loop; i++)
            {
                if (i == 0)
                {
                    Coltd =(uint)Coltd ^ ConstCommon.EncodeData[pos];
                }
                else if (i == 1)
                {
                    Magicid = (uint)Magicid ^ ConstCommon.EncodeData[pos];
                }
                else if (i == 2)
                {
                    Mathineid = (uint)Mathineid ^ ConstCommon.EncodeData[pos];
                }
                else if (i == 7)
                {
                    Checksum = (uint)Checksum ^ ConstCommon.EncodeData[pos];
                }

                // The table index moves on after each word. From pos 0, i=0 gives 3. With pos 3,
                // i=1 gives 18-9+3 = 12. With pos 12, i=2 gives 576-72+3 = 507. So the fields use
                // indexes 0, 3 and 12, unless the table is too short.
                pos = (i * pos * pos * 2 - i * pos * 3 + 3);
                if (pos < 0 || pos > ConstCommon.EncodeData.Length - 1)
                {
                    // Any index outside the table, including a negative one from int wraparound,
                    // falls back to index 2.
                    pos = 2;
                }
            }

        }

    }
}
