using System.Collections.Generic;
using Translatable;

namespace taldario.PDFCreator.Setup.Shared.Translations
{
    public interface ITranslationHelper
    {
        IEnumerable<Language> GetAvailableLanguages();

        /// <summary>The setup's language for the two-letter code, English when the setup does not have it.</summary>
        Language FindBestLanguage(string languageIso2);

        ITranslationSource BuildTranslationSource(Language language);
    }
}
