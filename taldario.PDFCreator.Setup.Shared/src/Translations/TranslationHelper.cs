using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;

namespace taldario.PDFCreator.Setup.Shared.Translations
{
    /// <summary>
    /// The setup speaks English (the texts in its translation classes) and each language it ships a translation file
    /// for: Languages\&lt;two-letter code&gt;.po beside the setup, e.g. Languages\de.po.
    /// </summary>
    public class TranslationHelper : ITranslationHelper
    {
        public const string LanguageFolder = "Languages";
        private const string TranslationFileExtension = ".po";

        private readonly string _languageDirectory;
        private List<Language> _languages;

        public TranslationHelper(IAssemblyHelper assemblyHelper)
        {
            _languageDirectory = Path.Combine(assemblyHelper.GetAssemblyDirectory(), LanguageFolder);
        }

        /// <summary>English first, then the translated languages by name.</summary>
        public IEnumerable<Language> GetAvailableLanguages()
        {
            return _languages ?? (_languages = FindLanguages());
        }

        public Language FindBestLanguage(string languageIso2)
        {
            var languages = GetAvailableLanguages().ToList();
            return languages.FirstOrDefault(l => string.Equals(l.Iso2, languageIso2, StringComparison.OrdinalIgnoreCase)) ?? languages[0];
        }

        /// <summary>The language's translation file; for English (which has none) the texts stay English.</summary>
        public ITranslationSource BuildTranslationSource(Language language)
        {
            return new PoTranslationSource(Path.Combine(_languageDirectory, language.Iso2 + TranslationFileExtension));
        }

        private List<Language> FindLanguages()
        {
            var translated = Directory.Exists(_languageDirectory)
                ? Directory.GetFiles(_languageDirectory, "*" + TranslationFileExtension).Select(f => Path.GetFileNameWithoutExtension(f).ToLowerInvariant())
                : Enumerable.Empty<string>();

            return new[] { new Language("en", "English") }
                .Concat(translated.Where(iso2 => iso2 != "en").Select(iso2 => new Language(iso2, GetCommonName(iso2))).OrderBy(l => l.CommonName))
                .ToList();
        }

        private static string GetCommonName(string iso2)
        {
            try
            {
                var culture = CultureInfo.GetCultureInfo(iso2);
                return culture.TextInfo.ToTitleCase(culture.NativeName);
            }
            catch (CultureNotFoundException)
            {
                return iso2;
            }
        }
    }
}
