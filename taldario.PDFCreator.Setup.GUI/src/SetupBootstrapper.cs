using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SimpleInjector;
using SystemInterface;
using SystemInterface.IO;
using SystemInterface.Microsoft.Win32;
using SystemWrapper;
using SystemWrapper.IO;
using SystemWrapper.Microsoft.Win32;
using taldario.Banners.Helper;
using taldario.Obsidian.Helper;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Banners;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Helper.SetupDownloadHelper;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Interfaces;
using taldario.PDFCreator.Setup.GUI.LaunchConditions;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.GUI.Views;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Interfaces;
using taldario.PDFCreator.Setup.Shared.Translations;
using taldario.PDFCreator.Setup.Shared.Utilities.WindowsApi;
using Translatable;
using WixSharp.UI;
using WixSharpHelpers;

namespace taldario.PDFCreator.Setup.GUI
{
    /// <summary>
    /// Joins the setup's parts for one run. The edition is the one whose product the installer package beside the
    /// setup names. The parts live as long as the run; an interaction's view and view model are made for each window.
    /// </summary>
    public static class SetupBootstrapper
    {
        public static Container BuildContainer()
        {
            var container = new Container();
            var editionProperties = RegisterSetup(container, new RuntimeFileLocationProvider(new AssemblyHelper()));
            RegisterWizard(container, editionProperties);
            return container;
        }

        /// <summary>
        /// Registers all but the wizard's windows (none of it a WPF type): the silent install, the launch conditions,
        /// the install check and the helpers of the wizard's view models. Returns the edition.
        /// </summary>
        public static IEditionProperties RegisterSetup(Container container, IRuntimeFileLocationProvider runtimeFileLocationProvider)
        {
            container.Options.DefaultLifestyle = Lifestyle.Singleton;
            container.Options.ResolveUnregisteredConcreteTypes = true;

            var genericSetup = new Lazy<GenericSetup>(() => new GenericSetup(runtimeFileLocationProvider.MsiFilePath));
            var editionProperties = EditionHelper.GetEditionProperties(genericSetup.Value.ProductName);
            container.RegisterInstance(editionProperties);
            container.RegisterInstance(runtimeFileLocationProvider);
            container.RegisterInstance<IWixSharpSetup>(new GenericSetupWrapper(genericSetup));

            RegisterSystem(container);
            RegisterShared(container, editionProperties);
            RegisterInstaller(container, editionProperties);
            RegisterLaunchConditions(container);
            RegisterWizardHelpers(container);
            return editionProperties;
        }

        private static void RegisterSystem(Container container)
        {
            container.Register<IRegistry, RegistryWrap>();
            container.Register<IFile, FileWrap>();
            container.Register<IPath, PathWrap>();
            container.Register<IDirectory, DirectoryWrap>();
            container.Register<IEnvironment, EnvironmentWrap>();
            container.Register<IKernel32Wrapper, Kernel32Wrapper>();
            container.RegisterInstance<Func<Architecture>>(() => RuntimeInformation.OSArchitecture);
            container.Register<IProcessStarter, ProcessStarter>();
        }

        private static void RegisterShared(Container container, IEditionProperties editionProperties)
        {
            if (editionProperties.LicenseProduct == null)
                container.Register<ILicenseCheckerBuilder, EmptyLicenseCheckerBuilder>();
            else
                container.Register<ILicenseCheckerBuilder, LicenseCheckerBuilder>();
            container.Register<ILicenseStatusHelper, LicenseStatusHelper>();
            container.Register<ILicenseKeySyntaxChecker, LicenseKeySyntaxChecker>();
            container.Register<ITrialExpirationHelper, TrialExpirationHelper>();
            container.Register<IPDFCreatorRegistryHelper, PDFCreatorRegistryHelper>();
            container.Register<IPdfArchitectHelper, PdfArchitectHelper>();
            container.Register<IAssemblyHelper, AssemblyHelper>();
            container.Register<IDownloader, Downloader>();
            container.Register<IHashHelper, HashHelper>();
            container.Register<IRequestHelper, RequestHelper>();
            container.Register<IMutexHelper, MutexHelper>();
            container.Register<IPDFCreatorShutdownHelper, PDFCreatorShutdownHelper>();

            var translationFactory = new TranslationFactory();
            container.RegisterInstance(translationFactory);
            container.RegisterInstance<ITranslationFactory>(translationFactory);
            container.Register<ITranslationUpdater, TranslationUpdater>();
            container.Register<ITranslationHelper, TranslationHelper>();

            container.Register<IMachineInfoHelper, MachineInfoHelper>();
            container.Register<IDomainDetector, DomainDetector>();
            container.Register<ITerminalServerDetection, TerminalServerDetection>();
            container.Register<IArchitectureHelper, ArchitectureHelper>();
            container.Register<IInstallIdGenerator, InstallIdGenerator>();
            container.Register<IBlockedInEnvironmentHelper, BlockedInEnvironmentHelper>();
            container.Register<IInstallCheckSender>(() => new AvqInstallCheckSender());
            container.Register<IBeaconInstallCheckSender>(() => new BeaconInstallCheckSender(new BeaconWebRequestSender(new SecurityProtocolHelper())));
        }

        private static void RegisterInstaller(Container container, IEditionProperties editionProperties)
        {
            container.Register<IMsiHelper, MsiHelper>();
            container.Register<IAppSearchWrapper, AppSearchWrapper>();
            container.Register<IInstalledProgramsHelper, InstalledProgramsHelper>();
            container.Register<IInnoSetupHelper, InnoSetupHelper>();
            container.Register<IPrinterHelper, PrinterHelper>();
            container.Register<IPrinterInstaller, PrinterInstaller>();
            container.Register<ISettingsBackup, SettingsBackup>();
            container.Register<ISetupParamsHelper, SetupParamsHelper>();
            container.Register<ISetupRunner, SetupRunner>();
            container.Register<ICurrentVersionHelper, CurrentVersionHelper>();
            container.Register<ISetupStatusProvider, SetupStatusProvider>();
            container.Register<IUserInputHelper, UserInputHelper>();
            container.Register<IDefaultInstallPathProvider, DefaultInstallPathProvider>();
            container.Register<ICommandLineHelper, CommandLineHelper>();
            container.Register<ILoggingHelper, LoggingHelper>();
            container.Register<IInstallDirectoryHelper, InstallDirectoryHelper>();
            container.Register<IServiceLogonCheckHelper, ServiceLogonCheckHelper>();
            container.Register<IVerySilentInstaller, VerySilentInstaller>();
            container.Register<IGuiInstallCheckMetricBuilder, GuiInstallCheckMetricBuilder>();
            container.Register<IGuiInstallCheckRunner, GuiInstallCheckRunner>();

            var downloadPropertiesBuilder = new PdfArchitectDownloadPropertiesBuilder();
            container.RegisterInstance(editionProperties.LicenseProduct == null
                ? downloadPropertiesBuilder.GetPdfArchitectDownloadPropertiesB2C()
                : downloadPropertiesBuilder.GetPdfArchitectDownloadPropertiesB2B());
            container.Register<IPdfArchitectInstallerHelper, PdfArchitectInstallerHelper>();
        }

        /// <summary>
        /// What the wizard's view models use beside the Shared helpers: the setup's update, downloads, mail, the user
        /// picker, the link command (a launch condition's message has a link too) and the interactions.
        /// </summary>
        private static void RegisterWizardHelpers(Container container)
        {
            container.Register<IUpdateManager, UpdateManager>();
            container.Register<IOnlineVersionHelper, OnlineVersionHelper>();
            container.Register<IReleaseInfoParser, ReleaseInfoParser>();
            container.Register<ISetupDownloadHelper, SetupDownloadHelper>();
            container.Register<IEmailHelper, EmailHelper>();
            container.Register<IDirectoryObjectPicker, DirectoryObjectPicker>();
            container.Register<IUrlOpenCommand, UrlOpenCommand>();
            container.Register<IInteractionRequest, InteractionRequest>();
            container.Register<IInteractionInvoker, InteractionInvoker>();
        }

        private static void RegisterLaunchConditions(Container container)
        {
            container.Collection.Register<ILaunchCondition>(typeof(HigherVersionInstalledCondition),
                typeof(IncompatibleProgramsInstalledCondition), typeof(ArchitectureCondition),
                typeof(CustomEditionOnTerminalServerCondition));
        }

        /// <summary>
        /// The wizard's window, its steps in wizard order (chosen for the edition where two steps share a place) and
        /// the views that show the interactions.
        /// </summary>
        private static void RegisterWizard(Container container, IEditionProperties editionProperties)
        {
            container.Register<IMainWindowLauncher, MainWindowLauncher>();
            container.Register<IWindowHandleProvider, WindowHandleProvider>();
            container.Register<IBannerManagerFactory, DefaultBannerManagerFactory>();
            container.Register<IErrorStep, ErrorStep>();

            var isFree = editionProperties.PDFCreatorEdition == Edition.PDFCreator;
            var steps = new List<Type> { typeof(BlockedInEnvironmentStep), typeof(TrialExpiredStep), typeof(StartStep), typeof(OfflineActivationStep) };
            if (editionProperties.PDFCreatorEdition == Edition.Server)
                steps.Add(typeof(ServiceConfigStepServer));
            if (editionProperties.PDFCreatorEdition == Edition.TerminalServer)
                steps.Add(typeof(ServiceConfigStepTerminalServer));
            steps.Add(OffersEditorWithSecondChance(editionProperties) ? typeof(ArchitectSecondChanceStep) : typeof(ArchitectBusinessStep));
            steps.Add(typeof(CheckForRunningAppsStep));
            steps.Add(isFree ? typeof(ProgressAdOfferStep) : typeof(ProgressStep));
            steps.Add(isFree ? typeof(FreeFinalStep) : typeof(FinalStep));
            steps.Add(typeof(ErrorStep));
            container.Collection.Register<IWorkflowStep>(steps);

            ViewRegistry.ViewFactory = container.GetInstance;
            RegisterInteraction(container, typeof(MessageInteraction), typeof(MessageView), typeof(MessageViewModel));
            RegisterInteraction(container, typeof(ProxySettingsInteraction), typeof(ProxySettingsView), typeof(ProxySettingsViewModel));
            RegisterInteraction(container, typeof(UpdateDownloadInteraction), typeof(UpdateDownloadView), typeof(UpdateDownloadViewModel));
            RegisterInteraction(container, typeof(ShowMarkdownInteraction), typeof(MarkdownView), typeof(MarkdownViewModel));
        }

        /// <summary>
        /// An edition that offers the editor to all (the free edition's Offer) or lets the user decide asks once more when
        /// it was not chosen; any other gets the business offer (the licensed editions' Business), which stays away by
        /// itself when the edition offers no editor or offers it after the install.
        /// </summary>
        private static bool OffersEditorWithSecondChance(IEditionProperties editionProperties)
        {
            return editionProperties.OfferPdfArchitect is PdfArchitectOfferOptions.Offer or PdfArchitectOfferOptions.UserDecides;
        }

        private static void RegisterInteraction(Container container, Type interaction, Type view, Type viewModel)
        {
            container.Register(view, view, Lifestyle.Transient);
            container.Register(viewModel, viewModel, Lifestyle.Transient);
            ViewRegistry.RegisterInteraction(interaction, view);
        }
    }
}
