// Stand-in for the Windows Installer's database of installed products. It is kept plainly in the registry:
// one key per installed product under HKEY_CURRENT_USER\Software\StandIns\WindowsInstaller\Products,
// named after its product code, with the values ProductCode, ProductName, VersionString and UpgradeCode
// (the code is kept as a value too: key names may not keep their case).
// The host (an example, a test, the installer stand-in) records products here; AppSearch reads them.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Microsoft.Deployment.WindowsInstaller
{
    public static class ProductDatabase
    {
        public const string ProductsKey = @"Software\StandIns\WindowsInstaller\Products";

        public static void RecordInstalled(string productCode, string productName, string version, string upgradeCode)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(ProductsKey + "\\" + productCode))
            {
                key.SetValue("ProductCode", productCode);
                key.SetValue("ProductName", productName);
                key.SetValue("VersionString", version);
                key.SetValue("UpgradeCode", upgradeCode);
            }
        }

        public static void RecordRemoved(string productCode)
        {
            Registry.CurrentUser.DeleteSubKeyTree(ProductsKey + "\\" + productCode, false);
        }

        internal static string GetValue(string productCode, string name)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(ProductsKey + "\\" + productCode))
            {
                return key?.GetValue(name) as string;
            }
        }

        internal static IEnumerable<string> GetProductCodes()
        {
            using (var key = Registry.CurrentUser.OpenSubKey(ProductsKey))
            {
                return key?.GetSubKeyNames().Select(p => GetValue(p, "ProductCode")).ToList() ?? new List<string>();
            }
        }
    }
}
