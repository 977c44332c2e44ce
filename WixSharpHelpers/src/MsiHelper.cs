using System;

// ReSharper disable InconsistentNaming

namespace WixSharpHelpers
{
    public class MsiHelper : IMsiHelper
    {
        private IAppSearchWrapper _appSearchWrapper;

        private string GetGuidString(Guid guid)
        {
            return guid.ToString("B");
        }

        public MsiHelper(IAppSearchWrapper appSearchWrapper)
        {
            _appSearchWrapper = appSearchWrapper;
        }

        public Version GetInstalledVersion(Guid upgradeCodeGuid)
        {
            return _appSearchWrapper.GetProductVersionFromUpgradeCode(GetGuidString(upgradeCodeGuid));
        }

        public string GetProductCodeFromUpgradeCode(Guid upgradeCodeGuid)
        {
            var relatedProducts = _appSearchWrapper.GetRelatedProducts(GetGuidString(upgradeCodeGuid));

            if (relatedProducts.Length == 0)
                return "";

            return relatedProducts[0];
        }

        public string[] GetRelatedProducts(Guid upgradeCodeGuid)
        {
            return _appSearchWrapper.GetRelatedProducts(GetGuidString(upgradeCodeGuid));
        }

        public string GetProductName(string productCode)
        {
            return _appSearchWrapper.GetProductName(productCode);
        }

        public Version GetProductVersion(string productCode)
        {
            return _appSearchWrapper.GetProductVersion(productCode);
        }

        public bool IsVersionInstalled(Guid upgradeCodeGuid, Version version)
        {
            var productCode = GetProductCodeFromUpgradeCode(upgradeCodeGuid);

            var installedVersion = _appSearchWrapper.GetProductVersion(productCode);
            return installedVersion != null && installedVersion.Equals(version);
        }

        public string GetInstalledProductName(string productCode, bool withVersion)
        {
            string productName = "";
            if (!string.IsNullOrEmpty(productCode))
            {
                productName = GetProductName(productCode);
                if (withVersion)
                {
                    productName = productName + " " + GetProductVersion(productCode);
                }
            }
                
            return productName;
        }

        public bool IsProductInstalled(Guid upgradeCodeGuid)
        {
            var productCode = GetProductCodeFromUpgradeCode(upgradeCodeGuid);

            if (string.IsNullOrEmpty(productCode))
            {
                return false;
            }
            
            return true;
        }
    }
}
