namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IHashHelper
    {
        /// <summary>The file's MD5 hash in hexadecimal.</summary>
        string GetMd5FileHash(string filename);

        /// <summary>The SHA-256 hash of the text's UTF-8 bytes in hexadecimal.</summary>
        string GetSha256Hash(string toHash);
    }
}
