namespace ProjectConstants
{
    /// <summary>
    /// The installer package's optional features, by their feature names.
    /// </summary>
    public static class FeatureConstants
    {
        public static class PdfArchitect
        {
            public const string Name = "PDFARCHITECT";
        }

        public static class HotFolder
        {
            public const string Name = "HOTFOLDER";
        }

        public static class Images2PDF
        {
            public const string Name = "IMAGES2PDF";
        }
    }
}
