namespace taldario.PDFCreator.Setup.Shared
{
    /// <summary>
    /// The proxy the setup goes through to reach the internet; an empty address means no proxy.
    /// </summary>
    public class ProxySettings
    {
        public ProxySettings()
            : this("", "", "")
        {
        }

        public ProxySettings(string proxyAddress, string proxyUsername, string proxyPassword)
        {
            ProxyAddress = proxyAddress;
            ProxyUsername = proxyUsername;
            ProxyPassword = proxyPassword;
        }

        public string ProxyAddress { get; set; }
        public string ProxyUsername { get; set; }
        public string ProxyPassword { get; set; }
    }
}
