using System;
using System.Windows;
using taldario.Banners;
using taldario.PDFCreator.Setup.GUI.DefaultBanners;

namespace taldario.PDFCreator.Setup.GUI.Banners
{
    /// <summary>
    /// Builds banner managers that show the banners the setup ships itself: the professional edition while the
    /// free edition installs, PDFCreator Online on its final page.
    /// </summary>
    public class DefaultBannerManagerFactory : IBannerManagerFactory
    {
        public IBannerManager BuildBannerManager(string languageIso2)
        {
            var professional = new BannerDefinition("https://go.vendor.example/PDFCreator/Setup/Banner/Professional?lang=" + languageIso2);
            var online = new BannerDefinition("https://go.vendor.example/PDFCreator/Setup/Banner/PDFCreatorOnline?lang=" + languageIso2);

            return new BannerManager(new (string, Func<IBanner>)[]
            {
                ("setup_progress", () => Inline(() => new ProfessionalProgressViewBanner(professional))),
                ("setup_final", () => Inline(() => new PdfCreatorOnlineAwarenessBanner(online)))
            });
        }

        private static IBanner Inline(Func<UIElement> createView)
        {
            return new InlineBanner(new Lazy<UIElement>(createView));
        }
    }
}
