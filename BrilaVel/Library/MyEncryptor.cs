using System;
using System.Security.Cryptography;
using System.Text;

namespace BrilaVel.Library
{
    /// <summary>
    /// The cipher of the service's requests and replies and of what the app keeps on the phone:
    /// AES with a fixed key, the text in base64. The seller service uses the same key.
    /// </summary>
    public class MyEncryptor
    {
        private static readonly byte[] Key = Encoding.UTF8.GetBytes("BrilaVel#Seller$2020*KeyOf32Char");
        private static readonly byte[] Iv = Encoding.UTF8.GetBytes("WelbeTra@Iv16Chr");

        public string Encrypt(string text)
        {
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(Key, Iv))
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        public string Decrypt(string text)
        {
            using (var aes = Aes.Create())
            using (var decryptor = aes.CreateDecryptor(Key, Iv))
            {
                var bytes = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }
    }
}
