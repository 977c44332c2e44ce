// Stand-in for WixSharp.CommonTasks.AppSearch: looks up installed installer products by upgrade code or
// product code, over the stand-in product database (see ProductDatabase).
using System;
using System.Linq;
using Microsoft.Deployment.WindowsInstaller;

namespace WixSharp.CommonTasks
{
    public static class AppSearch
    {
        public static string[] GetRelatedProducts(string upgradeCode)
        {
            return ProductDatabase.GetProductCodes()
                .Where(p => string.Equals(ProductDatabase.GetValue(p, "UpgradeCode"), upgradeCode, StringComparison.OrdinalIgnoreCase))
                .ToArray();
        }

        public static Version GetProductVersionFromUpgradeCode(string upgradeCode)
        {
            var productCode = GetRelatedProducts(upgradeCode).FirstOrDefault();
            return productCode == null ? null : GetProductVersion(productCode);
        }

        public static string GetProductName(string productCode)
        {
            return ProductDatabase.GetValue(productCode, "ProductName");
        }

        public static Version GetProductVersion(string productCode)
        {
            return Version.TryParse(ProductDatabase.GetValue(productCode, "VersionString"), out var version) ? version : null;
        }
    }
}
