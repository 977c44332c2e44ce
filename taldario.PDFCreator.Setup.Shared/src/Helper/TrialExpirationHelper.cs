using System;
using System.Globalization;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// A trial edition carries the day its trial expires (e.g. "2025-06-30"); from that day on it may not be
    /// installed. An edition without a date is no trial. A date that cannot be read counts as expired, so that
    /// a broken date never lengthens a trial.
    /// </summary>
    public class TrialExpirationHelper : ITrialExpirationHelper
    {
        public bool HasTrialExpired(string trialExpireDate)
        {
            if (string.IsNullOrWhiteSpace(trialExpireDate))
                return false;

            if (!DateTime.TryParse(trialExpireDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out var expireDate))
                return true;

            return DateTime.Today >= expireDate.Date;
        }
    }
}
