/*
 * Shows the final setup page of the free edition with an optional banner. ExecuteWorkflowStep
 * stores the input, starts loading a random banner for the user's language without awaiting it,
 * and then runs the base final step. The page can therefore appear before the banner arrives, and
 * BannerControl is filled in later and announced through a property change.
 */
using taldario.PDFCreator.Setup.GUI.Banners;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Translations;
using System.Threading.Tasks;
using System.Windows;
using Banner = taldario.Banners.InlineBanner;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class FreeFinalViewModel : FinalViewModel
    {
        private readonly IBannerManagerFactory _bannerManagerFactory;
        public override bool ShowBanner => true;

        public UIElement BannerControl { get; private set; }

        public FreeFinalViewModel(ITranslationUpdater translationUpdater, IUrlOpenCommand urlOpenCommand,
            ICurrentVersionHelper currentVersionHelper, IEditionProperties editionProperties,
            IBannerManagerFactory bannerManagerFactory, ISetupStatusProvider setupStatusProvider,
            IProcessStarter processStarter) : base(translationUpdater, urlOpenCommand, currentVersionHelper,
            editionProperties, setupStatusProvider, processStarter)
        {
            _bannerManagerFactory = bannerManagerFactory;
        }

        public override async Task ExecuteWorkflowStep(UserInput userInput)
        {
            // Set before ApplyBanner because ApplyBanner reads the language code from UserInput.
            UserInput = userInput;
            ApplyBanner();

            await base.ExecuteWorkflowStep(userInput);
        }

        private async Task ApplyBanner()
        {
            var bannerManager = _bannerManagerFactory.BuildBannerManager(UserInput.LanguageIso2LetterCode);
            var banner = await bannerManager.GetRandomBanner("setup_final") as Banner;

            // When no banner comes back for the final placement, BannerControl stays null.
            if (banner == null)
                return;

            BannerControl = banner.UiElement.Value;
            // The setter is private and plain, so bindings only see the new control through this
            // explicit notification.
            RaisePropertyChanged(nameof(BannerControl));
        }
    }
}
