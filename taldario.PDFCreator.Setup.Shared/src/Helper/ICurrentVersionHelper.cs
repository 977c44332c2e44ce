using System;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface ICurrentVersionHelper
    {
        Version GetApplicationVersion();
        string FormatWithTwoDigits();
        string FormatWithThreeDigits();
        string FormatWithBuildNumber();
    }
}
