using System.Net;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    internal static class ProxySettingsExtensions
    {
        /// <summary>
        /// The proxy for a web request, or null when none is set (the request then keeps the system's).
        /// </summary>
        internal static IWebProxy ToWebProxy(this ProxySettings proxySettings)
        {
            if (string.IsNullOrEmpty(proxySettings?.ProxyAddress))
                return null;

            var proxy = new WebProxy(proxySettings.ProxyAddress);
            if (!string.IsNullOrEmpty(proxySettings.ProxyUsername))
                proxy.Credentials = new NetworkCredential(proxySettings.ProxyUsername, proxySettings.ProxyPassword);

            return proxy;
        }
    }
}
