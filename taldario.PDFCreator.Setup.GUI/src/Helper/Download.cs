/*
 * Describes one downloadable file: its local path and name, source, size, MD5 value and a
 * persistent name.
 */
namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class Download
    {
        public string Path { get; set; }

        public string Filename { get; set; }

        public string SourceUrl { get; set; }

        public long Size { get; set; }

        public string Md5 { get; set; }

        public string PersistentName { get; set; }

        /// <summary>
        /// Returns a new object with every property copied; ReleaseInfo.Copy relies on this so that
        /// copied releases do not share Download objects.
        /// </summary>
        public Download Copy()
        {
            return new Download()
            {
                Path = Path,
                Filename = Filename,
                SourceUrl = SourceUrl,
                Size = Size,
                Md5 = Md5,
                PersistentName = PersistentName
            };
        }
    }
}
