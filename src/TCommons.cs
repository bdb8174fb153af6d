using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Dorvitec.TCommons
{
    public static class Configuration
    {
        /// <summary>
        /// AES with the key and IV taken from hashes of the given key; the result is Base64.
        /// </summary>
        public static string Encrypt(string text, string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            using (Aes aes = Aes.Create())
            {
                aes.Key = SHA256.Create().ComputeHash(keyBytes);
                aes.IV = MD5.Create().ComputeHash(keyBytes);
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }
    }

    public static class Util
    {
        /// <summary>
        /// The program's folder, without a trailing separator.
        /// </summary>
        public static string GetDirectoryName()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        }
    }
}
