/*
 * Checks an address against a regular expression; null, empty or whitespace input gives false.
 */
using System.Text.RegularExpressions;
using JetBrains.Annotations;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public static class EmailValidator
    {
        private static readonly Regex EmailRegex = new Regex(@"^(?![-.])(?!.*[-.]{2})[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public static bool IsValidEmail([CanBeNull] string email)
        {
            if (string.IsNullOrWhiteSpace(email))
                return false;

            return EmailRegex.IsMatch(email);
        }
    }
}
