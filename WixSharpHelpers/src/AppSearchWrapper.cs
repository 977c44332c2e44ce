using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("taldario.PDFCreator.Setup.WixSharpHelpers.Tests")] // NUnit testing assembly

namespace WixSharpHelpers
{
    public class AppSearchWrapper : IAppSearchWrapper
    {
        public Version GetProductVersionFromUpgradeCode(string upgradeCode)
        {
            return WixSharp.CommonTasks.AppSearch.GetProductVersionFromUpgradeCode(upgradeCode);
        }

        public string[] GetRelatedProducts(string upgradeCode)
        {
            return WixSharp.CommonTasks.AppSearch.GetRelatedProducts(upgradeCode);
        }

        public string GetProductName(string productCode)
        {
            return WixSharp.CommonTasks.AppSearch.GetProductName(productCode);
        }

        public Version GetProductVersion(string productCode)
        {
            return WixSharp.CommonTasks.AppSearch.GetProductVersion(productCode);
        }
    }
}
