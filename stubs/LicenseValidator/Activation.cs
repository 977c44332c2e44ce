// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

namespace taldario.LicenseValidator.Interface.Data
{
    /// <summary>
    /// A licence key's activation, as the licence server grants it (which this stand-in's server never does).
    /// </summary>
    public class Activation
    {
        internal Activation(string key, Product product, string campaign, bool isIls)
        {
            Key = key;
            Product = product;
            Campaign = campaign;
            IsILS = isIls;
        }

        public string Key { get; }

        public Product Product { get; }

        /// <summary>The sales campaign the key was sold under, or "".</summary>
        public string Campaign { get; }

        /// <summary>Granted by the customer's internal licence server rather than the vendor's.</summary>
        public bool IsILS { get; }

        public static string RemoveDashes(string licenseKey)
        {
            return (licenseKey ?? "").Replace("-", "");
        }
    }
}
