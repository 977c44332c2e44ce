using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Deployment.WindowsInstaller;
using Moq;
using NUnit.Framework;
using SystemInterface.IO;
using SystemWrapper.IO;
using taldario.PDFCreator.Setup.Shared.Helper;
using WixSharpHelpers.WindowsInstallerSession;

namespace WixSharpHelpers.Tests
{
    // Through the spooler and printer helper stand-ins, which lie in the test folder and share the store in PRINTER_STORE.
    [TestFixture]
    public class PrinterJobTest
    {
        private static readonly string InstallDir = TestContext.CurrentContext.TestDirectory;
        private const string OtherPrinter = "printer\tOffice\tUSB001";
        private string _dir;
        private string _store;
        private StringWriter _log;

        [SetUp]
        public void SetUp()
        {
            _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(_dir);
            _store = Path.Combine(_dir, "printers.txt");
            Environment.SetEnvironmentVariable("PRINTER_STORE", _store);
            _log = new StringWriter();
        }

        [TearDown]
        public void TearDown()
        {
            Environment.SetEnvironmentVariable("PRINTER_STORE", null);
            Directory.Delete(_dir, true);
        }

        private void Store(params string[] lines)
        {
            File.WriteAllLines(_store, new[] { "port\tUSB001\tLocal Port\tUSB printer port", OtherPrinter }.Concat(lines));
        }

        private PrinterHelper MakeHelper()
        {
            return new PrinterHelper(Mock.Of<IPath>(p => p.GetTempFileName() == Path.Combine(_dir, "helper.log")), new FileWrap());
        }

        private ActionResult InstallPrinter(string edition, string printerNames = "")
        {
            var session = new Session(new Dictionary<string, string> { ["INSTALLDIR"] = InstallDir, ["EDITION"] = edition, ["PRINTERNAMELIST"] = printerNames }, null, _log);
            SessionLoggingHelper.ConfigureLogger(session, "InstallPrinter");
            return MakeHelper().InstallPrinter(session);
        }

        [TestCase("PDFCreator", "PDFCreator", "PDFCreator-cli.exe", "")]
        [TestCase("PDFCreatorServer", "PDFCreator Server", "PrintJobSource.exe", " for the server with a package-aware driver")]
        public void InstallPrinter_NoPrinterOfTheProgram_InstallsDefaultPrinterAndMergesHelperLog(string edition, string printer, string application, string kind)
        {
            Store();

            Assert.AreEqual(ActionResult.Success, InstallPrinter(edition));

            CollectionAssert.AreEqual(new[] { printer }, MakeHelper().GetPdfCreatorPrinters());
            StringAssert.Contains("port\tpdfcmon:\tpdfcmon\t" + Path.Combine(InstallDir, application), File.ReadAllText(_store));
            var log = _log.ToString();
            StringAssert.Contains("PrinterHelper log start", log);
            StringAssert.Contains($"PrinterHelper installPrinter -name={printer},", log);
            StringAssert.Contains($"Printer \"{printer}\" installed{kind} on port pdfcmon:", log);
            Assert.AreEqual(edition == "PDFCreatorServer", log.Contains("Driver certificate installed silently"));
            Assert.IsFalse(File.Exists(Path.Combine(_dir, "helper.log")));
        }

        [Test]
        public void InstallPrinter_PrinterFound_UpdatesPortApplication()
        {
            Store("port\tpdfcmon:\tPDFCMON\t/old/PDFCreator-cli.exe", "printer\tPDFCreator\tpdfcmon:");

            InstallPrinter("PDFCreator", "Other");

            CollectionAssert.AreEqual(new[] { "PDFCreator" }, MakeHelper().GetPdfCreatorPrinters());
            StringAssert.Contains("port\tpdfcmon:\tpdfcmon\t" + Path.Combine(InstallDir, "PDFCreator-cli.exe"), File.ReadAllText(_store));
            StringAssert.Contains("PrinterHelper updatePrinter -PortApplication=", _log.ToString());
        }

        [Test]
        public void InstallPrinter_PrinterNameList_InstallsEveryPrinter()
        {
            Store();

            InstallPrinter("PDFCreator", "Invoices\\Letters \"A\"");

            CollectionAssert.AreEqual(new[] { "Invoices", "Letters A" }, MakeHelper().GetPdfCreatorPrinters());
        }

        [Test]
        public void InstallPrinter_HelperFails_LogsErrorAndSucceeds()
        {
            Store("printer\tPDFCreator\tUSB001");

            Assert.AreEqual(ActionResult.Success, InstallPrinter("PDFCreator"));

            CollectionAssert.IsEmpty(MakeHelper().GetPdfCreatorPrinters());
            StringAssert.Contains("There was an error installing one or more printers", _log.ToString());
            StringAssert.Contains("Error: printer \"PDFCreator\" exists", _log.ToString());
        }

        [TestCase(true, ActionResult.Success, new string[0])]
        [TestCase(false, ActionResult.GenericError, new[] { "PDFCreator" })]
        public void UninstallPrinter_RunsHelperFromInstallDir(bool helperInstalled, ActionResult expected, string[] printersLeft)
        {
            Store("port\tpdfcmon:\tpdfcmon\t/app/PDFCreator-cli.exe", "printer\tPDFCreator\tpdfcmon:");
            var session = new SessionWrapper(new Session(new Dictionary<string, string> { ["INSTALLDIR"] = helperInstalled ? InstallDir : _dir }, null, _log));

            Assert.AreEqual(expected, MakeHelper().UninstallPrinter(session));

            CollectionAssert.AreEqual(printersLeft, MakeHelper().GetPdfCreatorPrinters());
            StringAssert.Contains(OtherPrinter, File.ReadAllText(_store));
        }
    }
}
