using Optional;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class ProxyConfig
    {
        public ProxyConfig(string url, Option<ProxyCredentials> credentials)
        {
            Url = url;
            Credentials = credentials;
        }

        public string Url { get; }

        public Option<ProxyCredentials> Credentials { get; }
    }
}
