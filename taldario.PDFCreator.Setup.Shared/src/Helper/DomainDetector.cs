using taldario.PDFCreator.Setup.Shared.Interfaces;
using System;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// A machine is a domain member when the user is signed in to a domain rather than to the machine itself.
    /// </summary>
    public class DomainDetector : IDomainDetector
    {
        public bool IsDomainMember()
        {
            return !string.Equals(Environment.UserDomainName, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
