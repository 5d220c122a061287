using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SoldeMex
{
    /// <summary>
    /// AES for the values of Config.INI and the lines of the run log. The text key is hashed with
    /// SHA-256 into the AES key; a missing key means the default one. Each result is Base64 of a
    /// random IV followed by the CBC cipher text, so equal input gives different output.
    /// </summary>
    public static class StringEncode
    {
        private const string DEFAULT_KEY = "SoldeMex.Config";

        private static byte[] MakeKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                key = DEFAULT_KEY;
            }
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
        }

        public static string AESEncrypt(string text, string key = null)
        {
            if (text == null)
            {
                return string.Empty;
            }
            try
            {
                using (Aes aes = Aes.Create())
                {
                    aes.Key = MakeKey(key);
                    aes.GenerateIV();
                    using (MemoryStream ms = new MemoryStream())
                    {
                        ms.Write(aes.IV, 0, aes.IV.Length);
                        using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            byte[] data = Encoding.UTF8.GetBytes(text);
                            cs.Write(data, 0, data.Length);
                        }
                        return Convert.ToBase64String(ms.ToArray());
                    }
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Empty input, and input that is not a value written by AESEncrypt with the same key,
        /// give an empty string.
        /// </summary>
        public static string AESDecrypt(string text, string key = null)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            try
            {
                byte[] all = Convert.FromBase64String(text);
                using (Aes aes = Aes.Create())
                {
                    int ivLen = aes.BlockSize / 8;
                    if (all.Length <= ivLen)
                    {
                        return string.Empty;
                    }
                    byte[] iv = new byte[ivLen];
                    Array.Copy(all, iv, ivLen);
                    aes.Key = MakeKey(key);
                    aes.IV = iv;
                    using (ICryptoTransform dec = aes.CreateDecryptor())
                    {
                        byte[] plain = dec.TransformFinalBlock(all, ivLen, all.Length - ivLen);
                        return Encoding.UTF8.GetString(plain);
                    }
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
