// Stand-in for taldario.DataStorage (the program's data storage library). The program hides some strings in encoded
// form; this stand-in decodes none of them.

namespace taldario.DataStorage
{
    public class Data
    {
        /// <summary>Decodes nothing: every encoded text gives an empty text.</summary>
        public static string Decrypt(string encryptedText)
        {
            return string.Empty;
        }
    }
}
