/*
 * Declares Windows Installer queries keyed by upgrade code GUID or product code string: installed
 * version, product code, product names, related products, and checks for whether a product or a
 * specific version is installed.
 */
using System;

namespace WixSharpHelpers
{
    public interface IMsiHelper
    {
        Version GetInstalledVersion(Guid upgradeCodeGuid);

        string GetProductCodeFromUpgradeCode(Guid upgradeCodeGuid);

        string GetProductName(string productCode);

        string[] GetRelatedProducts(Guid upgradeCodeGuid);

        bool IsVersionInstalled(Guid upgradeCodeGuid, Version version);

        string GetInstalledProductName(string productCode, bool withVersion);

        bool IsProductInstalled(Guid upgradeCodeGuid);
    }
}
