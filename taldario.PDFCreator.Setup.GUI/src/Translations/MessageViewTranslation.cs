using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class MessageViewTranslation : ITranslatable
    {
        public string Ok { get; private set; } = "_OK";
        public string Yes { get; private set; } = "_Yes";
        public string No { get; private set; } = "_No";
    }
}
