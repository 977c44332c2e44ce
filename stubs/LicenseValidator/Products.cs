// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

namespace taldario.LicenseValidator.Interface.Data
{
    public static class Products
    {
        public static Product PdfCreatorProfessional { get; } = new Product("PDFCreatorProfessional");
        public static Product PdfCreatorTerminalServer { get; } = new Product("PDFCreatorTerminalServer");
        public static Product PdfCreatorServer { get; } = new Product("PDFCreatorServer");
        public static Product PdfCreatorCustom { get; } = new Product("PDFCreatorCustom");
    }
}
