using System.Net;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class BeaconWebRequestSender
    {
        private readonly SecurityProtocolHelper _securityProtocolHelper;

        public BeaconWebRequestSender(SecurityProtocolHelper securityProtocolHelper)
        {
            _securityProtocolHelper = securityProtocolHelper;
        }

        /// <summary>
        /// Requests the beacon address; true when the service answers with success.
        /// </summary>
        public bool Send(string url, ProxySettings proxySettings)
        {
            _securityProtocolHelper.AllowTls12();

            var request = WebRequest.CreateHttp(url);
            request.Proxy = proxySettings.ToWebProxy() ?? request.Proxy;
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                return (int)response.StatusCode / 100 == 2;
            }
        }
    }
}
