namespace taldario.PDFCreator.UI.Presentation
{
    public static class PrintJobRegionNames
    {
        public const string PrintJobViewBannerRegion = "PrintJobViewBannerRegion";
    }
}
