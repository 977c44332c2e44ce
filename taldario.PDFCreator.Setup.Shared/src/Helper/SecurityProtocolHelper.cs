using System.Net;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class SecurityProtocolHelper
    {
        /// <summary>
        /// Lets web requests use TLS 1.2, which older framework defaults leave out.
        /// </summary>
        public void AllowTls12()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }
    }
}
