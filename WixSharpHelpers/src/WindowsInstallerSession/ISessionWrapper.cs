/*
 * Puts an installer Session behind property reads, an indexer that also writes, upgrade detection
 * and the installed component list, so callers depend on this interface.
 */
using Microsoft.Deployment.WindowsInstaller;
using System.Collections.Generic;

namespace WixSharpHelpers.WindowsInstallerSession
{
    public interface ISessionWrapper
    {
        Session Session { get;}
        string Property(string propertyName);

        bool IsUpgrading();
        List<string> GetComponents();
        string this[string property] { get; set; }

    }
}
