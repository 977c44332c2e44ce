// Stand-in for the WixSharp session and string extensions that the custom actions call.
// IsUpgrading: an older version of the product was found and is being replaced, which the installer
// marks in the session property WIX_UPGRADE_DETECTED.
using Microsoft.Deployment.WindowsInstaller;

namespace WixSharp
{
    public static class Extensions
    {
        public static string Property(this Session session, string name)
        {
            return session[name];
        }

        public static bool IsUpgrading(this Session session)
        {
            return !session["WIX_UPGRADE_DETECTED"].IsNullOrEmpty();
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
