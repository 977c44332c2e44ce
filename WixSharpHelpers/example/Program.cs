// The library's example: does the host's part (records two installed products in the stand-ins' stores and
// makes an installer session) and prints what the helpers return. Then the printer job: InstallPrinter twice (the
// first installs the printer, the second updates the printer it finds) and UninstallPrinter, with the printer
// helper program that lies beside the example standing in the install folder.
using System;
using System.Collections.Generic;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using SystemWrapper.IO;
using taldario.PDFCreator.Setup.Shared.Helper;
using WixSharpHelpers;
using WixSharpHelpers.WindowsInstallerSession;

namespace WixSharpHelpersExample
{
    public static class Program
    {
        private const string ProductCode = "{6F1B0C7E-2D4A-4E8B-9C35-0A7D1E5F4B21}";
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        public static void Main()
        {
            var session = new Session(new Dictionary<string, string>
            {
                ["ProductName"] = "PDFCreator Professional",
                ["PDFCREATORPRODUCTVERSION"] = "5.3.0.2210",
                ["LANGUAGEISO2LETTERCODE"] = "de",
                ["WIX_UPGRADE_DETECTED"] = ProductCode,
                ["PROXYNAME"] = "proxy.example:3128",
                ["INSTALLDIR"] = @"C:\Program Files\PDFCreator"
            }, new[] { new FeatureInfo("HOTFOLDER", InstallState.Local), new FeatureInfo("IMAGES2PDF", InstallState.Absent) });
            var sessionWrapper = new SessionWrapper(session);

            var edition = EditionHelper.GetEditionProperties(session["ProductName"]);
            var innoSetupAppId = edition.IncompatibleProductsInnoSetup[0];
            ProductDatabase.RecordInstalled(ProductCode, "PDFCreator Professional", "5.2.1.1900", edition.MsiUpgradeCodeGuid.ToString("B").ToUpper());
            using (var key = Registry.LocalMachine.CreateSubKey(UninstallKey + innoSetupAppId + "_is1"))
                key.SetValue("DisplayName", "PDFCreator Server 3.5");

            try
            {
                Console.WriteLine("EditionHelper: {0} ({1}), edition name \"{2}\", upgrade code {3}", edition.ProductName, edition.PDFCreatorEdition, edition.EditionName, edition.MsiUpgradeCodeGuid.ToString("B"));

                var msiHelper = new MsiHelper(new AppSearchWrapper());
                var productCode = msiHelper.GetProductCodeFromUpgradeCode(edition.MsiUpgradeCodeGuid);
                Console.WriteLine("MsiHelper: installed version {0}, product code {1}, name \"{2}\", 5.2.1.1900 installed: {3}",
                    msiHelper.GetInstalledVersion(edition.MsiUpgradeCodeGuid), productCode, msiHelper.GetInstalledProductName(productCode, true),
                    msiHelper.IsVersionInstalled(edition.MsiUpgradeCodeGuid, new Version(5, 2, 1, 1900)));

                var installedProgramsHelper = new InstalledProgramsHelper();
                Console.WriteLine("InstalledProgramsHelper: installer products [{0}], Inno Setup programs [{1}]",
                    string.Join(", ", installedProgramsHelper.GetInstalledMsiPrograms(new[] { edition.MsiUpgradeCodeGuid }, true)),
                    string.Join(", ", installedProgramsHelper.GetInstalledInnoSetupPrograms(edition.IncompatibleProductsInnoSetup)));

                var properties = new SessionPropertiesWrapper(sessionWrapper);
                var versionHelper = new CurrentVersionHelperMsi(sessionWrapper);
                Console.WriteLine("SessionPropertiesWrapper: product \"{0}\", language {1}, update {2}, components [{3}], proxy {4}, install dir {5}",
                    properties.ProductName, properties.LanguageIso2LetterCode, properties.Update, string.Join(", ", properties.Components),
                    properties.ProxySettings.ProxyAddress, properties.InstallDir);
                Console.WriteLine("CurrentVersionHelperMsi: {0} / {1}", versionHelper.FormatWithThreeDigits(), versionHelper.FormatWithBuildNumber());

                InstallAndUninstallPrinter();
            }
            finally
            {
                ProductDatabase.RecordRemoved(ProductCode);
                Registry.LocalMachine.DeleteSubKeyTree(UninstallKey + innoSetupAppId + "_is1", false);
            }
        }

        private static void InstallAndUninstallPrinter()
        {
            var session = new Session(new Dictionary<string, string> { ["INSTALLDIR"] = AppDomain.CurrentDomain.BaseDirectory, ["EDITION"] = "PDFCreator" });
            SessionLoggingHelper.ConfigureLogger(session, "InstallPrinter");
            var printerHelper = new PrinterHelper(new PathWrap(), new FileWrap());

            Console.WriteLine("PrinterHelper: printers before: [{0}]", string.Join(", ", printerHelper.GetPdfCreatorPrinters()));
            Console.WriteLine("InstallPrinter: {0}", printerHelper.InstallPrinter(session));
            Console.WriteLine("PrinterHelper: printers after install: [{0}]", string.Join(", ", printerHelper.GetPdfCreatorPrinters()));
            Console.WriteLine("InstallPrinter: {0}", printerHelper.InstallPrinter(session));
            Console.WriteLine("PrinterHelper: printers after update: [{0}]", string.Join(", ", printerHelper.GetPdfCreatorPrinters()));
            Console.WriteLine("UninstallPrinter: {0}", printerHelper.UninstallPrinter(new SessionWrapper(session)));
            Console.WriteLine("PrinterHelper: printers after uninstall: [{0}]", string.Join(", ", printerHelper.GetPdfCreatorPrinters()));
        }
    }
}
