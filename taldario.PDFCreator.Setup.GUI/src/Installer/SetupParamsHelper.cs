/*
 * Turns the user's setup choices into one command-line string of KEY="value" properties for the
 * product installer. ADDLOCAL, NOINSTALLCHECK and Reboot are always set. The other properties are
 * added only when the matching input is filled in or enabled, and the component list comes from
 * BuildSetupComponentsString.
 */
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using System.Collections.Generic;
using System.Linq;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class SetupParamsHelper : ISetupParamsHelper
    {
        public string GetSetupArgs(UserInput userInput)
        {
            var propertyDictionary = new Dictionary<string, string>();
            propertyDictionary["ADDLOCAL"] = BuildSetupComponentsString(userInput);
            propertyDictionary["NOINSTALLCHECK"] = "1";
            propertyDictionary["Reboot"] = "ReallySuppress";

            if (!string.IsNullOrEmpty(userInput.InstallDirectory))
                propertyDictionary["INSTALLDIR"] = userInput.InstallDirectory;

            if (!string.IsNullOrEmpty(userInput.ServiceUsername))
                propertyDictionary["SERVICEUSERNAME"] = userInput.ServiceUsername;

            // The password is passed only together with a username, so a password given alone is
            // dropped.
            if (!string.IsNullOrEmpty(userInput.ServiceUsername) && !string.IsNullOrEmpty(userInput.ServicePassword))
                propertyDictionary["SERVICEPASSWORD"] = userInput.ServicePassword;

            // ProxySettings is dereferenced without a null check, so UserInput must supply it. The
            // proxy password is written whenever a proxy username is, even if the password is
            // empty.
            if (!string.IsNullOrEmpty(userInput.ProxySettings.ProxyAddress))
            {
                propertyDictionary["PROXYNAME"] = userInput.ProxySettings.ProxyAddress;
                if (!string.IsNullOrEmpty(userInput.ProxySettings.ProxyUsername))
                {
                    propertyDictionary["PROXYUSERNAME"] = userInput.ProxySettings.ProxyUsername;
                    propertyDictionary["PROXYPASSWORD"] = userInput.ProxySettings.ProxyPassword;
                }
            }

            if (!string.IsNullOrEmpty(userInput.InternalLicenseServerUrl))
            {
                propertyDictionary["INTERNALLICENSESERVERURL"] = userInput.InternalLicenseServerUrl;
            }

            if (userInput.UsesOfflineActivation)
            {
                propertyDictionary["DISABLE_LICENSING_SERVICE"] = "1";
            }

            if (userInput.DisableContextMenu)
                propertyDictionary["NOCONTEXTMENU"] = "1";

            if (userInput.DisableStartMenu)
                propertyDictionary["NOSTARTMENU"] = "1";

            // In Repair mode DeferLicenseCheck is ignored.
            if (userInput.SetupMode != SetupMode.Repair)
            {
                if (userInput.DeferLicenseCheck)
                {
                    propertyDictionary["DEFER_LICENSE_CHECK"] = "1";
                }
            }

            if (userInput.DeferLicensingServiceStart)
            {
                propertyDictionary["DEFER_LICENSING_SERVICE_START"] = "1";
            }

            // Each value is quoted with inner quotes doubled, e.g. an install directory a"b gives
            // INSTALLDIR="a""b". A null value gives an empty pair of quotes.
            var propStrings = propertyDictionary
                .Select(p => $"{p.Key}=\"{p.Value?.Replace("\"", "\"\"")}\"");

            return string.Join(" ", propStrings);
        }

        /// <summary>
        /// The list always starts with MAINPROGRAM. For example, selecting the hot folder and a
        /// desktop shortcut gives
        /// MAINPROGRAM,HOTFOLDER,DESKTOP_SHORTCUT,HOTFOLDER_DESKTOP_SHORTCUT.
        /// </summary>
        private static string BuildSetupComponentsString(UserInput userInput)
        {
            return "MAINPROGRAM" +
                   (userInput.HotFolderIsSelected ? ",HOTFOLDER" : "") +
                   (userInput.Images2PdfIsSelected ? ",IMAGES2PDF" : "") +
                   (userInput.DesktopShortcutIsSelected ? ",DESKTOP_SHORTCUT" : "") +
                   (userInput.HotFolderIsSelected && userInput.DesktopShortcutIsSelected ? ",HOTFOLDER_DESKTOP_SHORTCUT" : "") +
                   (userInput.Images2PdfIsSelected && userInput.DesktopShortcutIsSelected ? ",IMAGES2PDF_DESKTOP_SHORTCUT" : "");
        }
    }
}
