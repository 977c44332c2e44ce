/*
 * Declares installer lookups for product versions, names and related products, keyed by upgrade
 * code or product code.
 */
using System;

namespace WixSharpHelpers
{
    public interface IAppSearchWrapper
    {
        Version GetProductVersionFromUpgradeCode(string upgradeCode);
        string[] GetRelatedProducts(string upgradeCode);
        string GetProductName(string productCode);
        Version GetProductVersion(string productCode);
    }
}
