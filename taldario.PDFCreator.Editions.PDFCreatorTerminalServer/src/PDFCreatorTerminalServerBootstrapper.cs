/*
 * Sets up the Terminal Server edition on top of the shared Bootstrapper. Its overridden properties
 * set the edition name, highlight colour and banner, and its Register* overrides fill the
 * SimpleInjector container with this edition's settings loaders, updater, licensing, PDF
 * processing and notification services. InitializeServices resolves IPdfToolsLicensing and applies
 * it, so it depends on the registration made in RegisterPdfProcessor. Licensing is wired through
 * RegisterActivationHelper, which calls the private RegisterLicenseValidator, and two extra
 * startup conditions check it at start. Settings come from a provider built on group policy values
 * read under a fixed key path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Media;
using taldario.DataStorage;
using taldario.LicenseValidator.Bootstrapping;
using taldario.LicenseValidator.Data;
using taldario.LicenseValidator.Interface;
using taldario.LicenseValidator.Interface.ContinuousValidation;
using taldario.PDFCreator.Conversion.Processing.PdfProcessingInterface;
using taldario.PDFCreator.Conversion.Processing.PdfProcessingInterface.ImagesToPdf;
using taldario.PDFCreator.Conversion.Processing.PdfToolsProcessing;
using taldario.PDFCreator.Conversion.Processing.PdfToolsProcessing.PdfParser;
using taldario.PDFCreator.Conversion.Settings.GroupPolicies;
using taldario.PDFCreator.Core.Services.LicenseStatusHelper;
using taldario.PDFCreator.Core.Services.Licensing;
using taldario.PDFCreator.Core.Services.Update;
using taldario.PDFCreator.Core.SettingsManagement;
using taldario.PDFCreator.Core.SettingsManagement.DefaultSettings;
using taldario.PDFCreator.Core.SettingsManagement.GPO;
using taldario.PDFCreator.Core.SettingsManagement.GPO.Settings;
using taldario.PDFCreator.Core.SettingsManagement.SettingsLoading;
using taldario.PDFCreator.Core.Startup.StartConditions;
using taldario.PDFCreator.Core.Workflow;
using taldario.PDFCreator.Editions.EditionBase;
using taldario.PDFCreator.UI.Interactions;
using taldario.PDFCreator.UI.Notifications;
using taldario.PDFCreator.UI.Presentation;
using taldario.PDFCreator.UI.Presentation.Assistants.Update;
using taldario.PDFCreator.UI.Presentation.Commands;
using taldario.PDFCreator.UI.Presentation.UserControls;
using taldario.PDFCreator.UI.Presentation.UserControls.Misc;
using taldario.PDFCreator.UI.Presentation.UserControls.Settings.License;
using taldario.PDFCreator.UI.Presentation.Windows.LicenseInvalid;
using taldario.PDFCreator.UI.Presentation.Workflow;
using taldario.PDFCreator.UI.PrismHelper.Prism.SimpleInjector;
using taldario.PDFCreator.Utilities;
using taldario.PDFCreator.Utilities.Update;
using taldario.Obsidian.Helper;
using taldario.Obsidian.Interaction;
using Prism.Regions;
using SimpleInjector;

namespace taldario.PDFCreator.Editions.PDFCreatorTerminalServer
{
    public class PDFCreatorTerminalServerBootstrapper : Bootstrapper
    {
        protected override string EditionName => "Terminal Server";
        protected override Color EditionHighlightColor => Color.FromRgb(142, 142, 142);
        protected override bool HideLicensing => false;
        protected override string BannerProductName => "pdfcreator_terminal_server";
        protected override EditionHelper EditionHelper => new EditionHelper(Edition.TerminalServer, true);

        public override void InitializeServices(Container container)
        {
            // The registration in RegisterPdfProcessor is transient, so this GetInstance call
            // builds a new PdfToolsLicensing with Data.Decrypt just for this Apply call.
            var pdfToolsLicensing = container.GetInstance<IPdfToolsLicensing>();

            pdfToolsLicensing.Apply();
        }

        protected override void RegisterSettingsLoader(Container container)
        {
            // The base builder and the shared loader are singletons, so every consumer gets the
            // same instance.
            container.RegisterSingleton<IBaseSettingsBuilder, BaseSettingsBuilderWithSharedSettings>();
            container.RegisterSingleton<ISettingsLoader, PDFCreatorSettingsLoader>();
            container.RegisterSingleton<ISharedSettingsLoader, SharedSettingsLoader>();
        }

        protected override void RegisterUpdateAssistant(Container container)
        {
            container.RegisterSingleton<IUpdateHelper, UpdateHelper>();
            // Unlike the other update services, the launcher is transient, so each resolve gets a
            // new AutoUpdateLauncher.
            container.Register<IUpdateLauncher, AutoUpdateLauncher>();
            container.RegisterSingleton<IOnlineVersionHelper, OnlineVersionHelper>();

            // The provider is registered through a delegate because it needs constructor strings:
            // an info file address, a product name and an updates address. It is built once and
            // then reused.
            container.RegisterSingleton(() => new UpdateInformationProvider("https://updates.example/pdfcreator-terminal-server/update-info.txt", "PDFCreatorTerminalServer", "https://updates.example/pdfcreator-terminal-server/updates"));
        }

        protected override void RegisterJobBuilder(Container container)
        {
            container.Register<IJobBuilder, JobBuilderProfessional>();
        }

        protected override void RegisterInteractiveWorkflowManagerFactory(Container container)
        {
            container.Register<IInteractiveWorkflowManagerFactory, InteractiveWorkflowManagerFactory>();
        }

        private void RegisterLicenseValidator(Container container)
        {
            var configurationBuilder = new LicenseConfigurationBuilder();
            // The configuration is for the Terminal Server product and uses the current user's
            // registry hive and the PDFCreator installation path provider. The last argument is
            // passed as true.
            var licenseCheckerConfiguration = configurationBuilder.BuildLicenseCheckerConfiguration(LicenseValidator.Interface.Data.Products.PdfCreatorTerminalServer, RegistryHive.CurrentUser, InstallationPathProviders.PDFCreatorProvider, true);

            // It is registered as an instance, so every service that takes the configuration
            // shares this one object.
            container.RegisterInstance(licenseCheckerConfiguration);

            var licenseChecker = LicenseCheckerFactory.BuildLicenseChecker(licenseCheckerConfiguration);
            // The factory's checker is wrapped in TerminalServerLicenseChecker, and only the
            // wrapper is exposed as ILicenseChecker.
            container.RegisterInstance<ILicenseChecker>(new TerminalServerLicenseChecker(licenseChecker));

            // This is transient, so a new offline activator is built on each resolve. The online
            // validator below is built once and reused.
            container.Register(() => LicenseCheckerFactory.BuildOfflineActivator(licenseCheckerConfiguration));

            container.RegisterSingleton(() => LicenseCheckerFactory.BuildOnlineValidator(licenseCheckerConfiguration));
        }

        protected override void RegisterActivationHelper(Container container)
        {
            // The license checking types are registered first. The lines after this add the
            // support command, the status helper and the license views around them.
            RegisterLicenseValidator(container);

            container.Register<IPrioritySupportUrlOpenCommand, PrioritySupportUrlOpenCommand>();
            container.Register<ILicenseStatusHelper, LicenseStatusHelper>();

            container.RegisterTypeForNavigation<LicenseSettingsView>();
            container.Register<ILicenseExpirationReminderViewModel, LicenseExpirationReminderViewModel>();
        }

        protected override void RegisterUserTokenExtractor(Container container)
        {
            container.Register<IPdfParserFactory, PdfParserFactory>();
            container.Register<IUserTokenExtractor, UserTokenExtractor>();
        }

        protected override IList<Type> GetStartupConditions(IList<Type> defaultConditions)
        {
            // Both conditions are appended to the default list, and that same list instance is
            // changed and returned.
            defaultConditions.Add(typeof(LicenseCondition));
            defaultConditions.Add(typeof(PdfToolsLicensingStartUpCondition));
            return defaultConditions;
        }

        protected override void RegisterObsidianLicenseInteractions()
        {
            // Each call maps an interaction type to the view shown for it. Only the
            // license-invalid window gets options, which make it not resizable.
            ViewRegistry.RegisterInteraction(typeof(LicenseInteraction), typeof(LicenseUpdateControl));

            ViewRegistry.RegisterInteraction(typeof(OfflineActivationInteraction), typeof(OfflineActivationUserControl));

            ViewRegistry.RegisterInteraction(typeof(StoreLicenseForAllUsersInteraction), typeof(MessageView));

            ViewRegistry.RegisterInteraction(typeof(LicenseInvalidInteraction), typeof(LicenseInvalidView),
                new WindowOptions { ResizeMode = System.Windows.ResizeMode.NoResize });
        }

        protected override Type[] GetStartupActions()
        {
            return base.GetStartupActions();
        }

        protected override void RegisterPdfProcessor(Container container)
        {
            container.Register<IPdfProcessor, PdfToolsPdfProcessor>();

            // The delegate registration passes Data.Decrypt into the PdfToolsLicensing
            // constructor. It is not a singleton, so each resolve creates a new object.
            container.Register<IPdfToolsLicensing>(() => new PdfToolsLicensing(Data.Decrypt));

            container.RegisterSingleton<ICertificateManager, CertificateManager>();
            container.RegisterSingleton<ILibPathHelper, LibPathHelper>();
        }


        protected override SettingsProvider CreateSettingsProvider()
        {
            // GetGpoSettings reads the policies again each time it is called. The provider gets
            // the wrapped result.
            return new GpoAwareSettingsProvider(GetGpoSettings());
        }

        protected override IGpoSettings GetGpoSettings()
        {
            var gpoReader = new GpoReader<GpoSettings>(@"taldario\PDFCreator\Settings");

            var gpoSettings = new GpoSettings();
            // The reader takes a fresh default GpoSettings and returns the filled object. That
            // object replaces the local reference before it is wrapped in GpoReaderSettings.
            gpoSettings = gpoReader.ReadGpoSettings(gpoSettings);
            return new GpoReaderSettings(gpoSettings);
        }

        public override void RegisterEditionDependentRegions(IRegionManager regionManager)
        {
        }

        protected override void RegisterNotificationService(Container container)
        {
            container.RegisterSingleton<INotificationService, NotificationService>();
        }


        protected override void RegisterDirectImageConversion(Container container)
        {
            container.Register<IImagesToPdf, PdfToolsImagesToPdf>();
        }

        protected override List<(string regionName, Type viewType)> PrintJobShellViewRegister()
        {
            var views = base.PrintJobShellViewRegister();
            // The license expiration reminder is added to the print job banner region, along with
            // the views that the base list already holds.
            views.Add((PrintJobRegionNames.PrintJobViewBannerRegion, typeof(LicenseExpirationReminderControl)));
            return views;
        }
    }
}
