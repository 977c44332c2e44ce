using System.Linq;
using NUnit.Framework;

namespace taldario.PDFCreator.Setup.Shared.Tests
{
    [TestFixture]
    public class EditionsTest
    {
        private static readonly IEditionProperties[] Editions =
        {
            new FreeEditionProperties(), new ProfessionalEditionProperties(), new TerminalServerEditionProperties(),
            new ServerEditionProperties(), new CustomEditionProperties()
        };

        [TestCase(0, Edition.PDFCreator, "PDFCreator", "Free", false, false, PdfArchitectOfferOptions.Offer)]
        [TestCase(1, Edition.Professional, "PDFCreator Professional", "Professional", true, false, PdfArchitectOfferOptions.Disabled)]
        [TestCase(2, Edition.TerminalServer, "PDFCreator Terminal Server", "Terminal Server", true, false, PdfArchitectOfferOptions.Disabled)]
        [TestCase(3, Edition.Server, "PDFCreator Server", "Server", true, true, PdfArchitectOfferOptions.Disabled)]
        [TestCase(4, Edition.Custom, "PDFCreator Custom", "Custom", true, false, PdfArchitectOfferOptions.Disabled)]
        public void Edition_IsKnownByItsInstallerProductName_AndOnlyTheFreeOneIsUnlicensedAndOffersTheEditor(int index, Edition edition,
            string productName, string editionName, bool licensed, bool server, PdfArchitectOfferOptions editorOffer)
        {
            var properties = Editions[index];

            Assert.AreEqual(edition, properties.PDFCreatorEdition);
            Assert.AreEqual(productName, properties.ProductName);
            Assert.AreEqual(productName, PDFCreatorEdition.GetFullEditionName(edition));
            Assert.AreEqual(editionName, properties.EditionName);
            Assert.AreEqual(licensed, properties.LicenseProduct != null);
            Assert.AreEqual(server, properties.IsServerEdition);
            Assert.AreEqual(editorOffer, properties.OfferPdfArchitect);
        }

        [Test]
        public void EachEditionHasItsOwnUpgradeCode_AndTheServerEditionExcludesTheOthers()
        {
            var server = Editions[3];

            Assert.AreEqual(Editions.Length, Editions.Select(e => e.MsiUpgradeCodeGuid).Distinct().Count());
            foreach (var other in Editions.Where(e => e != server))
            {
                CollectionAssert.Contains(server.InCompatibleProductsMsi, other.MsiUpgradeCodeGuid);
                CollectionAssert.Contains(other.InCompatibleProductsMsi, server.MsiUpgradeCodeGuid);
                CollectionAssert.Contains(server.InCompatibleProductsInnoSetup, other.InnoSetupInstallGuid);
            }
        }
    }
}
