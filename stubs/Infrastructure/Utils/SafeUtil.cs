/*
 * Stand-in for the maker's Infrastructure library: AES and DES encryption of text to Base64 and
 * back, with this stand-in's own keys.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Infrastructure.Utils
{
    public static class SafeUtil
    {
        private static readonly byte[] AesKey = Encoding.UTF8.GetBytes("IxsaRioStandInAesKey-32-bytes!!!");
        private static readonly byte[] AesIv = Encoding.UTF8.GetBytes("StandInAesIv-16b");
        private static readonly byte[] DesKey = Encoding.UTF8.GetBytes("StandIn8");
        private static readonly byte[] DesIv = Encoding.UTF8.GetBytes("DesIv-8b");

        public static string AesEncrypt(string s) => Encrypt(Aes.Create(), AesKey, AesIv, s);

        public static string AesDecrypt(string s) => Decrypt(Aes.Create(), AesKey, AesIv, s);

        public static string DesEncrypt(string s) => Encrypt(DES.Create(), DesKey, DesIv, s);

        public static string DesDecrypt(string s) => Decrypt(DES.Create(), DesKey, DesIv, s);

        private static string Encrypt(SymmetricAlgorithm algorithm, byte[] key, byte[] iv, string s)
        {
            using (algorithm)
            using (var encryptor = algorithm.CreateEncryptor(key, iv))
            {
                var bytes = Encoding.UTF8.GetBytes(s);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        private static string Decrypt(SymmetricAlgorithm algorithm, byte[] key, byte[] iv, string s)
        {
            using (algorithm)
            using (var decryptor = algorithm.CreateDecryptor(key, iv))
            {
                var bytes = Convert.FromBase64String(s);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }
    }
}
