/*
 * Holds the single button text of the markdown overlay, where the underscore makes C its access
 * key.
 */
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class MarkdownViewTranslation : ITranslatable
    {
        [Context("ButtonText")]
        [TranslatorComment("Text for the close button. Please use _c as accelerator key.")]
        public string Close { get; private set; } = "_Close";
    }
}
