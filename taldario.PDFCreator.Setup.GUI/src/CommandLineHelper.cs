/*
 * Fills a UserInput from the setup's command-line arguments. Value arguments change a field only
 * when they are present with a value. Flag switches such as NoIcons, DisableContextMenu,
 * DisableStartMenu, DeferLicenseCheck and DeferLicensingServiceStart always overwrite their field
 * with true or false. The setup mode and the component selection are worked out by two private
 * helpers at the end.
 */
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using ProjectConstants;
using System;

namespace taldario.PDFCreator.Setup.GUI
{
    public class CommandLineHelper : ICommandLineHelper
    {
        public void Evaluate(UserInput userInput, string[] args)
        {
            var clp = new CommandLineParser(args);

            // All three license key arguments write the same field, so the last one present wins:
            // with both PDFCreatorLicenseKey and LicenseKey given, LicenseKey is kept.
            if (clp.HasArgumentWithValue("PDFCreatorLicenseKey"))
            {
                userInput.LicenseKey = clp.GetArgument("PDFCreatorLicenseKey");
            }

            if (clp.HasArgumentWithValue("PDFCreatorServerLicenseKey"))
            {
                userInput.LicenseKey = clp.GetArgument("PDFCreatorServerLicenseKey");
            }

            if (clp.HasArgumentWithValue("LicenseKey"))
            {
                userInput.LicenseKey = clp.GetArgument("LicenseKey");
            }

            if (clp.HasArgumentWithValue("ProxyName"))
            {
                userInput.ProxySettings.ProxyAddress = clp.GetArgument("ProxyName");
            }

            if (clp.HasArgumentWithValue("ProxyUsername"))
            {
                userInput.ProxySettings.ProxyUsername = clp.GetArgument("ProxyUsername");
            }

            if (clp.HasArgumentWithValue("ProxyPassword"))
            {
                userInput.ProxySettings.ProxyPassword = clp.GetArgument("ProxyPassword");
            }

            if (clp.HasArgumentWithValue("Lang"))
            {
                userInput.LanguageIso2LetterCode = clp.GetArgument("Lang");
            }

            if (clp.HasArgumentWithValue("Dir"))
            {
                userInput.InstallDirectory = clp.GetArgument("Dir");
            }

            // This always replaces any earlier value: the shortcut is selected whenever NoIcons is
            // absent.
            userInput.DesktopShortcutIsSelected = !clp.HasArgument("NoIcons");

            if (clp.HasArgumentWithValue("ServiceUsername"))
            {
                userInput.ServiceUsername = clp.GetArgument("ServiceUsername");
            }

            if (clp.HasArgumentWithValue("ServicePassword"))
            {
                userInput.ServicePassword = clp.GetArgument("ServicePassword");
            }

            userInput.DisableContextMenu = clp.HasArgument("DisableContextMenu");
            userInput.DisableStartMenu = clp.HasArgument("DisableStartMenu");

            if (clp.HasArgumentWithValue("InternalLicenseServerUrl"))
            {
                userInput.InternalLicenseServerUrl = clp.GetArgument("InternalLicenseServerUrl");
            }

            // SetupMode is always reassigned from the switches, so any earlier mode is lost.
            userInput.SetupMode = DetermineSetupMode(clp);

            userInput.DeferLicenseCheck = clp.HasArgument("DeferLicenseCheck");

            userInput.DeferLicensingServiceStart = clp.HasArgument("DeferLicensingServiceStart");

            EvaluateComponents(clp, userInput);
        }

        private SetupMode DetermineSetupMode(CommandLineParser clp)
        {
            // Silent is checked first, so passing both Silent and VerySilent gives Silent, and
            // passing neither gives NotSilent.
            if (clp.HasArgument("Silent"))
                return SetupMode.Silent;

            if (clp.HasArgument("VerySilent"))
                return SetupMode.VerySilent;

            return SetupMode.NotSilent;
        }

        private void EvaluateComponents(CommandLineParser clp, UserInput userInput)
        {
            // The given Argumentstring contains all components, that should be selected (delimited by ";"), all other components are unselected
            // if this argument is not used, install all Components by default (This is for compatibility)

            if (!clp.HasArgumentWithValue("Components"))
                return;

            // Matching is a case-insensitive substring search over the whole value, not a split on
            // ";". For example, "hotfolder;pdfarchitect" selects those two and leaves Images2Pdf
            // unselected.
            var componentsSelected = clp.GetArgument("Components");

            userInput.PdfArchitectIsSelected = componentsSelected.IndexOf(FeatureConstants.PdfArchitect.Name, StringComparison.InvariantCultureIgnoreCase) >= 0;
            userInput.HotFolderIsSelected = componentsSelected.IndexOf(FeatureConstants.HotFolder.Name, StringComparison.InvariantCultureIgnoreCase) >= 0;
            userInput.Images2PdfIsSelected = componentsSelected.IndexOf(FeatureConstants.Images2PDF.Name, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }
    }
}
