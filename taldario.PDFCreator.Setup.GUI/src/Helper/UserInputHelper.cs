/*
 * Builds the default user choices and trims component selections to what the edition offers.
 * GenerateDefaultUserInput takes the language from a registry value, or else from the UI culture,
 * and the install folder from the path provider. ApplyRestrictions only ever clears selection
 * flags and never sets them.
 */
using System.Globalization;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Interfaces;
using taldario.PDFCreator.Setup.Shared.Translations;
using taldario.PDFCreator.Setup.GUI.Workflow;
using SystemInterface.Microsoft.Win32;
using ProjectConstants;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class UserInputHelper : IUserInputHelper
    {
        private readonly IEditionProperties _editionProperties;
        private readonly IPdfArchitectHelper _architectHelper;
        private readonly IDefaultInstallPathProvider _defaultInstallPathProvider;
        private readonly IRegistry _registry;
        public UserInputHelper(
            IEditionProperties editionProperties,
            IPdfArchitectHelper architectHelper,
            IDefaultInstallPathProvider defaultInstallPathProvider,
            IRegistry registry)
        {
            _editionProperties = editionProperties;
            _architectHelper = architectHelper;
            _defaultInstallPathProvider = defaultInstallPathProvider;
            _registry = registry;
        }

        public void ApplyRestrictions(UserInput userInput)
        {
            // The &= operator can only turn true into false. The flag stays true only if the offer
            // option is Trial or Activated and the latest version is not yet installed; for
            // example, selected with Trial but latest already installed gives false.
            userInput.PdfArchitectIsSelected &= _editionProperties.OfferPdfArchitect is PdfArchitectOfferOptions.Trial or PdfArchitectOfferOptions.Activated &&
                                                !_architectHelper.IsLatestVersionInstalled();
            userInput.HotFolderIsSelected &= _editionProperties.OfferHotFolder;
            userInput.Images2PdfIsSelected &= _editionProperties.OfferImages2Pdf;
        }

        public UserInput GenerateDefaultUserInput()
        {
            var userInput = new UserInput();

            var value = _registry.GetValue(WindowsInformation.RegkeyHklmPDFCreator, "SetupLanguage", null);
            // Only a null result falls back to the UI culture; an empty string read from the
            // registry is kept as the language code.
            if (value != null)
                userInput.LanguageIso2LetterCode = value.ToString();
            else
                userInput.LanguageIso2LetterCode = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            
            userInput.InstallDirectory = _defaultInstallPathProvider.GetPath();
            return userInput;
        }
    }
}
