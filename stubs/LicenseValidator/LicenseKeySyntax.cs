// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using System.Linq;
using taldario.LicenseValidator.Interface.Data;

namespace taldario.LicenseValidator.Interface.Tools
{
    /// <summary>
    /// A licence key is 30 letters (A-Z) and digits, usually written in six groups of five joined by dashes.
    /// </summary>
    public static class LicenseKeySyntax
    {
        public const int KeyLength = 30;

        /// <summary>The key as typed, without surrounding or inner blanks, in capitals ("" for none).</summary>
        public static string Normalize(string licenseKey)
        {
            return new string((licenseKey ?? "").Where(c => !char.IsWhiteSpace(c)).ToArray()).ToUpperInvariant();
        }

        public static ValidationResult Validate(string licenseKey)
        {
            var key = Activation.RemoveDashes(Normalize(licenseKey));
            if (!key.All(c => c >= 'A' && c <= 'Z' || c >= '0' && c <= '9'))
                return ValidationResult.InvalidCharacters;

            return key.Length == KeyLength ? ValidationResult.Valid : ValidationResult.WrongLength;
        }
    }
}
