/*
 * Computes MD5 digests as uppercase hex for files, streams and byte ranges, plus a per-block
 * digest list for a file. The overloads funnel into ByteArrayToHexString and catch every
 * exception, returning an empty string, so an empty result signals failure.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace GARSAVO.LM.Utilities.Providers
{
    public class MD5Provider
    {
        public static string GetMD5Hash(string filePath)
        {
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // FileShare.Read lets other readers keep the file open while it is hashed.
                    return GetMD5Hash(fs);
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Hashes from the stream's current position to its end, without rewinding.
        /// </summary>
        public static string GetMD5Hash(Stream stream)
        {
            try
            {
                MD5 md5 = new MD5CryptoServiceProvider();
                return ByteArrayToHexString(md5.ComputeHash(stream));
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetMD5Hash(byte[] buffer, int offset, int count)
        {
            try
            {
                MD5 md5 = new MD5CryptoServiceProvider();
                return ByteArrayToHexString(md5.ComputeHash(buffer, offset, count));
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Hashes the file in blockSize chunks and appends ";" after each full block's digest. A
        /// 10-byte file with blockSize 4 gives "H1;H2;H3", with the last digest over 2 bytes. An
        /// 8-byte file gives "H1;H2;", with a trailing separator, and an empty file returns the
        /// empty string.
        /// </summary>
        public static string GetMD5Hash(int blockSize, string filePath)
        {
            string hash = string.Empty;
            byte[] md5ReadBuffer = new byte[blockSize];
            long length = 0;
            int md5SumReadLength = 0;
            int md5ReadLength = 0;

            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    length = fs.Length;

                    while (true)
                    {
                        // Each read appends at md5ReadLength, so a short read keeps filling the
                        // same block on the next pass instead of hashing a partial block.
                        md5ReadLength += fs.Read(md5ReadBuffer, md5ReadLength, blockSize - md5ReadLength);

                        //文件结束
                        if (md5ReadLength == 0)
                        {
                            break;
                        }

                        //一块md5
                        if (md5ReadLength == blockSize)
                        {
                            hash += GetMD5Hash(md5ReadBuffer, 0, md5ReadLength) + ";";

                            md5SumReadLength += md5ReadLength;
                            md5ReadLength = 0;
                        }
                        //文件剩余内容不足一块，计算文件剩余部分MD5
                        else if (fs.Position == fs.Length)
                        {
                            // The tail length comes from the file length measured at the start
                            // rather than from md5ReadLength; the two agree unless the file
                            // changed during reading.
                            hash += GetMD5Hash(md5ReadBuffer, 0, Convert.ToInt32(length - md5SumReadLength));

                            md5SumReadLength += md5ReadLength;
                            break;
                        }

                        if (md5SumReadLength > 0)
                        {
                            if (md5SumReadLength % blockSize != 0)
                            {
                                continue;
                            }
                        }
                    }

                    fs.Close();
                }
            }
            catch
            {
                md5SumReadLength = 0;
            }

            // The hash list is returned only when the bytes hashed equal the starting length. The
            // catch zeroes the count, so any failure on a non-empty file yields the empty string.
            if (md5SumReadLength == length)
            {
                return hash;
            }

            return string.Empty;
        }

        /// <summary>
        /// "X2" gives two uppercase digits per byte, 32 characters for an MD5 digest, unlike
        /// Formatter.GetMd5Hash, which is lowercase.
        /// </summary>
        private static string ByteArrayToHexString(byte[] values)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in values)
                sb.AppendFormat("{0:X2}", b);
            return sb.ToString();
        }
    }


}
