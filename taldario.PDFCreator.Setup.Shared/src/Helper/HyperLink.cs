namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class HyperLink
    {
        public HyperLink(string url, string text)
        {
            Url = url;
            Text = text;
        }

        public string Url { get; }

        public string Text { get; }
    }
}
