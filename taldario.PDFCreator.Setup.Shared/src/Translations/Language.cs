namespace taldario.PDFCreator.Setup.Shared.Translations
{
    public class Language
    {
        public Language(string iso2, string commonName)
        {
            Iso2 = iso2;
            CommonName = commonName;
        }

        /// <summary>The two-letter code, e.g. "de".</summary>
        public string Iso2 { get; }

        /// <summary>The language's name in the language itself, e.g. "Deutsch".</summary>
        public string CommonName { get; }
    }
}
