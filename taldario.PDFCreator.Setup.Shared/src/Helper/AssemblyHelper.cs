using System.IO;
using System.Reflection;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class AssemblyHelper : IAssemblyHelper
    {
        public string GetAssemblyDirectory()
        {
            return Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location);
        }
    }
}
