using System;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public static class EditionHelper
    {
        public static IEditionProperties GetEditionProperties(string productName)
        {
            switch (productName.ToLower())
            {
                case "pdfcreator professional":
                    return new ProfessionalEditionProperties();

                case "pdfcreator terminal server":
                    return new TerminalServerEditionProperties();

                case "pdfcreator server":
                    return new ServerEditionProperties();

                case "pdfcreator":
                    return new FreeEditionProperties();

                case "pdfcreator custom":
                    return new CustomEditionProperties();

                default:
                    throw new ArgumentException("Unknown PDFCreator edition: " + productName);
            }
        }
    }
}
