using taldario.Banners;
using System.Windows.Controls;

namespace taldario.PDFCreator.Setup.GUI.DefaultBanners
{
    /// <summary>
    /// The default OnlineAwareness Banner.
    /// </summary>
    public partial class PdfCreatorOnlineAwarenessBanner : UserControl
    {
        public PdfCreatorOnlineAwarenessBanner()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfCreatorOnlineAwarenessBanner"/> class.
        /// </summary>
        /// <param name="bannerDefinition">The <see cref="BannerDefinition"/> of the banner, containing the download link.</param>
        public PdfCreatorOnlineAwarenessBanner(BannerDefinition bannerDefinition)
        {
            InitializeComponent();
            Button.CommandParameter = bannerDefinition.Link;
        }
    }
}
