/*
 * Every MD5 and SHA-256 request returns an empty string, and the file, stream or text is never
 * read.
 */
using taldario.PDFCreator.Setup.Shared.Helper;
using System.IO;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeHashHelper : IHashHelper
    {
        public string GetMd5FileHash(string filename)
        {
            return "";
        }

        public string GetMd5Hash(Stream stream)
        {
            return "";
        }

        public string GetSha256Hash(string toHash)
        {
            return "";
        }
    }
}
