/*
 * Turns a JSON array of release objects into ReleaseInfo instances with Json.NET; exceptions on
 * malformed JSON reach the caller.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class ReleaseInfoParser : IReleaseInfoParser
    {
        public List<ReleaseInfo> Parse(string json)
        {
            return JsonConvert.DeserializeObject<List<ReleaseInfo>>(json);
        }
    }
}
