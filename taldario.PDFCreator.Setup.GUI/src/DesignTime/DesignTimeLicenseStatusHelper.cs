/*
 * Gives LicenseStatusHelper a parameterless constructor by feeding it edition properties whose
 * members all hold default values.
 */
using taldario.PDFCreator.Setup.Shared.Helper;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    public class DesignTimeLicenseStatusHelper : LicenseStatusHelper
    {
        public DesignTimeLicenseStatusHelper() : base(new DesignTimeEditionProperties())
        {
        }
    }
}
