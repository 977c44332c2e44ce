/*
 * Holds the English texts for a second offer of the additional PDF editor: a header, a list of its
 * free features, a license link, and skip and install buttons.
 */
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class ArchitectSecondChanceViewTranslation : ITranslatable
    {
        public string SecondChanceHeader { get; private set; } = "Complement your PDF tools with PDF Architect";
        public string FreeFeaturesLabel { get; private set; } = "Free Features:";
        public string ViewPDFs { get; private set; } = "View PDFs";
        public string RotateMoveAndDeletePages { get; private set; } = "Rotate, move and delete pages";
        public string MergePDFs { get; private set; } = "Merge PDFs";
        public string AndManyMore { get; private set; } = "and many more";
        
        public string LicenseAgreement { get; protected set; } = "License Agreement";

        /// <summary>
        /// In WPF button content an underscore marks the access key, so "_Skip" underlines S and
        /// Alt+S triggers the button. A translation must keep an underscore before the letter named
        /// in the translator comment.
        /// </summary>
        [Context("ButtonText")]
        [TranslatorComment("Text for the button that skips installing PDFArchitect. Please use _s as accelerator key.")]
        public string Skip { get; private set; } = "_Skip";

        /// <summary>
        /// "I_nstall" makes n the access key, not I, as the translator comment asks, so it does not
        /// clash with the S of the skip button.
        /// </summary>
        [Context("ButtonText")]
        [TranslatorComment("Text for the button that installs PDFArchitect. Please use _n as accelerator key.")]
        public string Install { get; private set; } = "I_nstall";
    }
}
