using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class HashHelper : IHashHelper
    {
        public string GetMd5FileHash(string filename)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(filename))
            {
                return ToHex(md5.ComputeHash(stream));
            }
        }

        public string GetSha256Hash(string toHash)
        {
            using (var sha256 = SHA256.Create())
            {
                return ToHex(sha256.ComputeHash(Encoding.UTF8.GetBytes(toHash)));
            }
        }

        private static string ToHex(byte[] hash)
        {
            return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
        }
    }
}
