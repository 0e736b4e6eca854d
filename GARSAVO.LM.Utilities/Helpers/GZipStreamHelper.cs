/*
 * Compresses and decompresses byte arrays in GZip format entirely in memory. Decompress hands its
 * stream to ExtractBytesFromStream, which reads in growing chunks until the stream is exhausted.
 * Each method returns null instead of throwing when anything fails.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace GARSAVO.LM.Utilities.Helpers
{
    public class GZipStreamHelper
    {
        /// <summary>
        /// 压缩
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] Compress(byte[] data)
        {
            byte[] buffer = null;

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // leaveOpen is true so that closing the GZipStream, which writes the GZip
                    // footer, does not close ms before its bytes are copied out below.
                    using (GZipStream gzip = new GZipStream(ms, CompressionMode.Compress, true))
                    {
                        gzip.Write(data, 0, data.Length);
                        gzip.Close();
                    }

                    // Rewinds and copies the whole buffer. A single Read is enough because a
                    // MemoryStream returns every requested byte that it holds.
                    ms.Position = 0;
                    buffer = new byte[ms.Length];
                    ms.Read(buffer, 0, (int)ms.Length);
                    ms.Close();
                }

                return buffer;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 解压缩
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] Decompress(byte[] data)
        {
            byte[] buffer = null;

            try
            {
                using (MemoryStream ms = new MemoryStream(data))
                {
                    GZipStream gzip = new GZipStream(ms, CompressionMode.Decompress);
                    // The compressed length doubles as the read chunk size, so a 100-byte input is
                    // read back in chunks of at most 100 bytes.
                    buffer = ExtractBytesFromStream(gzip, data.Length);
                    ms.Close();
                }

                return buffer;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static byte[] ExtractBytesFromStream(Stream stream, int defaultArraySize)
        {
            try
            {
                byte[] resultByteArray = null;
                int totalBytesReadCount = 0;
                while (true)
                {
                    //Resize the array while keeping a default size.
                    Array.Resize(ref resultByteArray, totalBytesReadCount + defaultArraySize + 1); // Unzip data!

                    // Each pass grows the array by one chunk plus one byte and reads at most
                    // defaultArraySize bytes at the current end; a Read of 0 means end of stream.
                    // Example with chunk 100, 250 output bytes and every read filling its chunk:
                    // sizes 101, 201, 301, 351, reads of 100, 100, 50 and 0, then a trim to 250. A
                    // defaultArraySize of 0 reads nothing and returns an empty array.
                    int bytesReadThisBatch = stream.Read(resultByteArray, totalBytesReadCount, defaultArraySize);

                    if (bytesReadThisBatch == 0)
                        break;
                    totalBytesReadCount += bytesReadThisBatch;
                }

                Array.Resize(ref resultByteArray, totalBytesReadCount);
                return resultByteArray;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
