/*
 * Encrypts and decrypts strings and files with DES, using either the class's built-in key and IV
 * or ones the caller passes. The string methods turn UTF-8 text into Base64 ciphertext and back.
 * The file methods read the whole source into memory and write the result to a destination, which
 * by default is the source path itself. Each group of overloads funnels into one method with key
 * and iv parameters, so a change of algorithm or encoding there reaches every caller.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;

namespace GARSAVO.LM.Utilities.Helpers
{
    public class DESHelper
    {
        /// <summary>
        /// 由于DES算法规范规定SecretKey长度只能是8位,IV长度为8位
        /// </summary>
        private static readonly string key = "KEY_HERE";//SecretKey  
        /// <summary>
        /// Key and IV strings are turned into bytes with UTF-8, and DES needs exactly 8 bytes for
        /// each. A string whose UTF-8 form is not 8 bytes long, such as one with non-ASCII
        /// characters, makes the cipher setup throw.
        /// </summary>
        private static readonly string iv = "IV__HERE";//IV  

        #region 对字符串加密解密

        /// <summary>
        /// 已知密钥的情况下，加密明文
        /// </summary>
        /// <param name="sourceString">原始字符串</param>
        /// <returns></returns>
        public static string EncryptString(string sourceString)
        {
            return EncryptString(sourceString, key, iv);
        }

        /// <summary>
        /// 已知密钥的情况下，加密明文
        /// </summary>
        /// <param name="sourceString">原始字符串</param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        public static string EncryptString(string sourceString, string key, string iv)
        {
            try
            {
                // The provider's defaults are CBC mode and PKCS7 padding, so output is rounded up
                // to the next multiple of 8 bytes. A 5-byte input gives 8 bytes, or 12 Base64
                // characters. An 8-byte input gives 16 bytes, or 24 characters.
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(sourceString);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)), CryptoStreamMode.Write))
                    {
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        // FlushFinalBlock writes the padded last block before the bytes are taken
                        // out. ToArray still works on the MemoryStream after the CryptoStream has
                        // closed it.
                        cs.FlushFinalBlock();
                        cs.Close();
                    }
                    return Convert.ToBase64String(ms.ToArray());

                }
            }
            catch
            {
                // Any failure, such as a bad key length, is rethrown to the caller. The decrypt
                // side instead swallows its failures.
                throw;
            }
        }

        /// <summary>
        /// 已知密钥的情况下，解密密文
        /// </summary>
        /// <param name="encryptedString"></param>
        /// <returns></returns>
        public static string DecryptString(string encryptedString)
        {
            return DecryptString(encryptedString, key, iv);
        }

        /// <summary>
        /// 已知密钥的情况下，解密密文
        /// </summary>
        /// <param name="encryptedString">待解密字符串</param>
        /// <param name="key">Key为8个字符的string</param>
        /// <param name="iv">IV为8个字符的string</param>
        /// <returns></returns>
        public static string DecryptString(string encryptedString, string key, string iv)
        {
            // Up to three attempts are made with the same input. If all fail, for example on text
            // that is not Base64 or was encrypted with another key, the input string is returned
            // unchanged. Callers therefore get plaintext or the original string, never an
            // exception.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                    byte[] inputByteArray = Convert.FromBase64String(encryptedString);
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)), CryptoStreamMode.Write))
                        {
                            cs.Write(inputByteArray, 0, inputByteArray.Length);
                            cs.FlushFinalBlock();
                            cs.Close();
                        }
                        return Encoding.UTF8.GetString(ms.ToArray());
                    }
                }
                catch
                {
                }
            }

            return encryptedString;
        }

        #endregion 对字符串加密解密

        #region 对文件加密解密

        /// <summary>
        /// 已知密钥的情况下，加密明文
        /// </summary>
        /// <param name="sourceFile">原始文件路径</param>
        /// <param name="destFile">加密后的文件路径</param>
        /// <returns>成功返回true, 失败返回false</returns>
        public static bool EncryptFile(string sourceFile, string destFile)
        {
            return EncryptFile(sourceFile, destFile, key, iv);
        }

        /// <summary>
        /// 已知密钥的情况下，加密明文
        /// </summary>
        /// <param name="sourceFile">原始文件路径</param>
        /// <returns>成功返回true, 失败返回false</returns>
        public static bool EncryptFile(string sourceFile)
        {
            // Encrypts in place with the built-in key and IV.
            return EncryptFile(sourceFile, sourceFile);
        }

        /// <summary>
        /// 已知密钥的情况下，加密明文
        /// </summary>
        /// <param name="sourceFile">原始文件路径</param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        /// <returns>成功返回true, 失败返回false</returns>
        public static bool EncryptFile(string sourceFile, string key, string iv)
        {
            return EncryptFile(sourceFile, sourceFile, key, iv);
        }

        /// <summary>
        /// 已知密钥的情况下，加密明文
        /// </summary>
        /// <param name="sourceFile">原始文件路径</param>
        /// <param name="destFile">加密后的文件路径</param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        /// <returns>成功返回true, 失败返回false</returns>
        public static bool EncryptFile(string sourceFile, string destFile, string key, string iv)
        {
            if (!File.Exists(sourceFile))
            {
                return false;
            }

            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // Writing back to the source path works because ReadAllBytes loads the whole file
                // before FileMode.Create truncates the destination.
                byte[] inputByteArray = File.ReadAllBytes(sourceFile);
                // If an error occurs after this point, the catch returns false, but the
                // destination has already been truncated and may be left empty or partial. With
                // the in-place overloads, that destination is the source file.
                using (FileStream ms = new FileStream(destFile, FileMode.Create, FileAccess.Write))
                {
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)), CryptoStreamMode.Write))
                    {
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        // Closing the CryptoStream flushes the final padded block into the file
                        // before the FileStream closes.
                        cs.Close();
                    }

                    ms.Close();
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 已知密钥的情况下，解密密文
        /// </summary>
        /// <param name="sourceFile">待解密的文件路径</param>
        /// <param name="destFile">解密后的文件路径</param>
        /// <returns>成功返回true, 失败返回false</returns>
        public static bool DecryptFile(string sourceFile, string destFile)
        {
            return DecryptFile(sourceFile, destFile, key, iv);
        }

        /// <summary>
        /// 已知密钥的情况下，解密密文
        /// </summary>
        /// <param name="sourceFile">待解密的文件路径</param>
        /// <returns>成功返回true, 失败返回false</returns>
        public static bool DecryptFile(string sourceFile)
        {
            return DecryptFile(sourceFile, sourceFile);
        }

        /// <summary>
        /// 已知密钥的情况下，解密密文
        /// </summary>
        /// <param name="sourceFile">待解密的文件路径</param>
        /// <param name="key">Key为8个字符的string</param>
        /// <param name="iv">IV为8个字符的string</param>
        /// <returns>成功返回true, 失败返回false</returns>
        public static bool DecryptFile(string sourceFile, string key, string iv)
        {
            return DecryptFile(sourceFile, sourceFile, key, iv);
        }

        /// <summary>
        /// 已知密钥的情况下，解密密文
        /// </summary>
        /// <param name="sourceFile">待解密的文件路径</param>
        /// <param name="destFile">解密后的文件路径</param>
        /// <param name="key">Key为8个字符的string</param>
        /// <param name="iv">IV为8个字符的string</param>
        /// <returns>成功返回true, 失败返回false</returns>
        public static bool DecryptFile(string sourceFile, string destFile, string key, string iv)
        {
            if (!File.Exists(sourceFile))
            {
                return false;
            }

            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // Same in-place pattern as EncryptFile: the whole file is read before the
                // destination is truncated.
                byte[] inputByteArray = File.ReadAllBytes(sourceFile);
                using (FileStream ms = new FileStream(destFile, FileMode.Create, FileAccess.Write))
                {
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)), CryptoStreamMode.Write))
                    {
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        // A wrong key or damaged ciphertext surfaces as a padding error when the
                        // final block is flushed here, and the catch turns it into false.
                        cs.Close();
                    }

                    ms.Close();
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion 对文件加密解密
    }
}
