using System.IO;

namespace taldario.PDFCreator.Setup.GUI.Properties
{
    /// <summary>
    /// The setup's embedded resources. The white I-beam cursor is a blank placeholder (a cursor that draws nothing).
    /// </summary>
    internal static class Resources
    {
        internal static byte[] WhiteBeam => Read("WhiteBeam.cur");

        private static byte[] Read(string name)
        {
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream(typeof(Resources), name))
            using (var memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }
    }
}
