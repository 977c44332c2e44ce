/*
 * Code-behind for a banner control; the constructor that takes a banner definition loads the
 * markup, then passes the definition's link to the named Button as its command parameter.
 */
namespace taldario.PDFCreator.Setup.GUI.DefaultBanners
{
    using taldario.Banners;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ProfessionalProgressViewBanner.xaml
    /// </summary>
    public partial class ProfessionalProgressViewBanner : UserControl
    {
        public ProfessionalProgressViewBanner()
        {
            InitializeComponent();
        }

        public ProfessionalProgressViewBanner(BannerDefinition bannerDefinition)
        {
            InitializeComponent();
            Button.CommandParameter = bannerDefinition.Link;
        }
    }
}
