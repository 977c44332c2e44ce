/*
 * Holds the English texts for a screen that offers to install an additional PDF editor next to the
 * main product: a title, a license link, install and skip buttons and three feature hints.
 */
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class ArchitectBusinessTranslation : ITranslatable
    {
        public string ArchitectTitle { get; set; } = "Would you also like to install PDF Architect?";
        public string LicenseAgreement { get; protected set; } = "License Agreement";
        public string Install { get; set; } = "Install";
        public string Skip { get; set; } = "Skip";
        public string Hint1 { get; set; } = "Include the freedom of editing PDFs";
        public string Hint2 { get; set; } = "Edit text and images";
        public string Hint3 { get; set; } = "Text recognition with OCR";
    }
}
