/*
 * Encrypts and decrypts strings and whole files with DES, using a caller-supplied key and IV. The
 * three method pairs must each be matched with their own partner. EncryptString/DecryptString read
 * the key as ASCII and carry ciphertext as hyphen-separated hex. Encrypt/Decrypt read it as UTF-8
 * and use Base64, and the file methods read it with Encoding.Default. DES needs a key and IV of
 * exactly 8 bytes after that encoding, so an 8-character ASCII key suits all three. Each call
 * builds a new provider with its default CBC mode and PKCS7 padding, so output length rounds up to
 * a multiple of 8 bytes.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GARSAVO.LM.Utilities
{
    /// <summary>
    /// DES 对称加密解密
    /// </summary>
    public class DESClass
    {
        /// <summary>
        /// DES加密字符串
        /// </summary>
        /// <param name="sInputString">待加密的字符串</param>
        /// <param name="sKey">密钥KEY，为8位</param>
        /// <param name="sIV">密钥IV，为8位 初始化向量</param>
        /// <returns>返回加密后以“-”分隔的16 进制字符串，如果密钥为8位，则密钥和IV一样即可</returns>
        public static string EncryptString(string sInputString, string sKey, string sIV)
        {
            // Example: a 5-byte UTF-8 input pads to one 8-byte block, which BitConverter prints as
            // 8 hex pairs joined by 7 hyphens, 23 characters in all.
            byte[] data = System.Text.Encoding.UTF8.GetBytes(sInputString);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // The Key and IV setters throw a CryptographicException unless the ASCII bytes number
            // exactly 8. ASCII maps non-ASCII characters to '?', so such keys are silently
            // altered.
            des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
            des.IV = ASCIIEncoding.ASCII.GetBytes(sIV);
            ICryptoTransform desencrypt = des.CreateEncryptor();
            byte[] result = desencrypt.TransformFinalBlock(data, 0, data.Length);
            return BitConverter.ToString(result);
        }

        /// <summary>
        /// DES解密字符串
        /// </summary>
        /// <param name="sInputString">待解密的字符串</param>
        /// <param name="sKey">密钥KEY,为8位</param>
        /// <param name="sIV">密钥IV,为8位 初始化向量</param>
        /// <returns>返回解密后的字符串，如果密钥为8位，则密钥和IV一样即可</returns>
        public static string DecryptString(string sInputString, string sKey, string sIV)
        {
            // Reverses BitConverter's format by splitting on '-' and parsing each piece as one hex
            // byte. An empty string or any non-hex piece throws FormatException, and a wrong key
            // typically fails in TransformFinalBlock with a padding error.
            string[] sInput = sInputString.Split("-".ToCharArray());
            byte[] data = new byte[sInput.Length];
            for (int i = 0; i < sInput.Length; i++)
            {
                data[i] = byte.Parse(sInput[i], System.Globalization.NumberStyles.HexNumber);
            }
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
            DES.IV = ASCIIEncoding.ASCII.GetBytes(sIV);
            ICryptoTransform desencrypt = DES.CreateDecryptor();
            byte[] result = desencrypt.TransformFinalBlock(data, 0, data.Length);
            return UTF8Encoding.UTF8.GetString(result);
        }

        #region 通过Key和IV进行加解密

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="sourceString">原文</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">初始化向量</param>
        /// <returns></returns>
        public static string Encrypt(string sourceString, string key, string iv)
        {
            // UTF-8 is used for key and IV here, so only keys that encode to exactly 8 bytes are
            // accepted by CreateEncryptor; others throw.
            byte[] DESKey = UTF8Encoding.UTF8.GetBytes(key);
            byte[] DESIV = UTF8Encoding.UTF8.GetBytes(iv);
            DESCryptoServiceProvider DESProvider = new DESCryptoServiceProvider();
            using (MemoryStream memStream = new MemoryStream())
            {
                byte[] inputByteArray = UTF8Encoding.UTF8.GetBytes(sourceString);
                try
                {
                    // Disposing the CryptoStream also closes memStream, but MemoryStream.ToArray
                    // still works on a closed stream, so reading the bytes after this block is
                    // valid. FlushFinalBlock writes the padded last block first. Exceptions pass
                    // out unchanged through the catch.
                    using (CryptoStream encStream = new CryptoStream(memStream, DESProvider.CreateEncryptor(DESKey, DESIV), CryptoStreamMode.Write))
                    {
                        encStream.Write(inputByteArray, 0, inputByteArray.Length);
                        encStream.FlushFinalBlock();

                    }
                    return Convert.ToBase64String(memStream.ToArray());
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="encryptedString">密文</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">初始化向量</param>
        /// <returns></returns>
        public static string Decrypt(string encryptedString, string key, string iv)
        {
            byte[] DESKey = UTF8Encoding.UTF8.GetBytes(key);
            byte[] DESIV = UTF8Encoding.UTF8.GetBytes(iv);
            DESCryptoServiceProvider DESProvider = new DESCryptoServiceProvider();
            using (MemoryStream memStream = new MemoryStream())
            {
                // Base64 decoding happens outside the try, so malformed Base64 throws
                // FormatException to the caller. A failure during decryption, such as a wrong key
                // or bad padding, instead returns encryptedString unchanged, which callers cannot
                // distinguish from a plaintext equal to the input.
                byte[] inputByteArray = Convert.FromBase64String(encryptedString);
                try
                {
                    using (CryptoStream encStream = new CryptoStream(memStream, DESProvider.CreateDecryptor(DESKey, DESIV), CryptoStreamMode.Write))
                    {
                        encStream.Write(inputByteArray, 0, inputByteArray.Length);
                        encStream.FlushFinalBlock();

                    }
                    return Encoding.UTF8.GetString(memStream.ToArray());
                }
                catch (System.Exception)
                {
                    return encryptedString;
                }
            }
        }

        /// <summary>
        /// 加密文件
        /// </summary>
        /// <param name="sourceFile">原始文件路径</param>
        /// <param name="destFile">加密后的文件路径</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">iv</param>
        public static void EncryptFile(string sourceFile, string destFile, string key, string iv)
        {
            // Missing source files are rejected up front. The whole file is then read into memory
            // before destFile is opened with FileMode.Create, which truncates it; this order is
            // what lets the three-argument overload encrypt a file over itself.
            if (!File.Exists(sourceFile))
            {
                throw new FileNotFoundException("指定的文件路径不存在！", sourceFile);
            }

            // Encoding.Default depends on the platform and system code page, so a key with
            // non-ASCII characters may produce different bytes on another machine. Only 8-byte
            // results are accepted by CreateEncryptor.
            var DESKey = Encoding.Default.GetBytes(key);
            var DESIV = Encoding.Default.GetBytes(iv);

            var desProvider = new DESCryptoServiceProvider();
            var sourceFileBytes = File.ReadAllBytes(sourceFile);
            var encryptor = desProvider.CreateEncryptor(DESKey, DESIV);
            using (var destFileStream = new FileStream(destFile, FileMode.Create, FileAccess.Write))
            {
                try
                {
                    // Ciphertext streams straight into the already truncated destination, so an
                    // exception here leaves destFile partly written. When destFile equals
                    // sourceFile, the original content exists only in memory at this point.
                    using (var encStream = new CryptoStream(destFileStream, encryptor, CryptoStreamMode.Write))
                    {
                        encStream.Write(sourceFileBytes, 0, sourceFileBytes.Length);
                        encStream.FlushFinalBlock();
                    }
                }
                catch (Exception) { throw; }
                finally
                {
                    destFileStream.Close();
                }
            }
        }
        /// <summary>
        /// 加密文件
        /// </summary>
        /// <param name="sourceFile"></param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        public static void EncryptFile(string sourceFile, string key, string iv)
        {
            // Passes the same path as source and destination, replacing the file's contents with
            // its ciphertext.
            EncryptFile(sourceFile, sourceFile, key, iv);
        }

        /// <summary>
        /// 解密文件
        /// </summary>
        /// <param name="sourceFile">原始文件路径</param>
        /// <param name="destFile">解密后的文件路径</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">iv</param>
        public static void DecryptFile(string sourceFile, string destFile, string key, string iv)
        {
            // Decryption runs fully into memory before destFile is touched. A wrong key or corrupt
            // data therefore throws before the destination is truncated, and the in-place overload
            // leaves the file intact.
            if (!File.Exists(sourceFile))
            {
                throw new FileNotFoundException("指定的文件路径不存在！", sourceFile);
            }
            var DESKey = Encoding.Default.GetBytes(key);
            var DESIV = Encoding.Default.GetBytes(iv);

            var desProvider = new DESCryptoServiceProvider();
            var sourceFileBytes = File.ReadAllBytes(sourceFile);
            byte[] destFileBytes;
            using (var memStream = new MemoryStream())
            {
                using (var encStream = new CryptoStream(memStream, desProvider.CreateDecryptor(DESKey, DESIV), CryptoStreamMode.Write))
                {
                    encStream.Write(sourceFileBytes, 0, sourceFileBytes.Length);
                    encStream.FlushFinalBlock();
                }
                destFileBytes = memStream.ToArray();
            }
            // Only after decryption has succeeded is destFile created or truncated and the
            // plaintext written in a single call.
            using (var destFileStream = new FileStream(destFile, FileMode.Create, FileAccess.Write))
            {
                try
                {
                    destFileStream.Write(destFileBytes, 0, destFileBytes.Length);
                }
                catch (Exception) { throw; }
                finally
                {
                    destFileStream.Close();
                }
            }
        }
        /// <summary>
        /// 解密文件
        /// </summary>
        /// <param name="sourceFile"></param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        public static void DecryptFile(string sourceFile, string key, string iv)
        {
            // In-place variant: the decrypted bytes replace the encrypted file at the same path.
            DecryptFile(sourceFile, sourceFile, key, iv);
        }
        #endregion
    }
}
