using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface IReleaseInfoParser
    {
        List<ReleaseInfo> Parse(string json);
    }
}
