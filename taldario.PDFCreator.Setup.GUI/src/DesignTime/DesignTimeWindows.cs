/*
 * Gives each setup view model a parameterless subclass whose constructor builds the base from this
 * namespace's fixed-result implementations, plain framework wrappers, new edition properties and,
 * for some arguments, null. Only constructors are added, so all behaviour comes from the base
 * classes. Several dependencies are shared in shape across subclasses: the translation updater
 * only assigns new translations, URL commands use a process starter that launches nothing, and
 * license commands read file locations that are all null.
 */
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Utilities.WindowsApi;
using System.Collections.Generic;
using taldario.Banners.Helper;
using taldario.Obsidian;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Banners;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared.Translations;
using SystemWrapper;
using SystemWrapper.IO;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    /// <summary>
    /// Uses FreeEditionProperties customized with Offer, two empty strings and true, and passes
    /// null as the last dependency.
    /// </summary>
    internal class DesignTimeArchitectSecondChanceViewModel : ArchitectSecondChanceViewModel
    {
        public DesignTimeArchitectSecondChanceViewModel()
            : base(new DesignTimeTranslationUpdater(), new DesignTimePdfArchitectHelper(),
                new FreeEditionProperties(new FreeEditionProperties.Customizations(PdfArchitectOfferOptions.Offer, "", "", true)),
                null)
        {
        }
    }

    /// <summary>
    /// Passes null for four of the base's dependencies; its license command pairs a new
    /// InteractionRequest with file locations that are all null.
    /// </summary>
    public class DesignTimeBlockedInEnvironmentStep : BlockedInEnvironmentViewModel
    {
        public DesignTimeBlockedInEnvironmentStep() : base(new DesignTimeTranslationUpdater(), new DesignTimeTranslationHelper(), null, null, null, null,
            new UrlOpenCommand(new DesignTimeProcessStarter()),
            new ShowLicenseCommand(new InteractionRequest(), new DesignTimeRuntimeFileLocationProvider()),
            new DesignTimeEditionProperties(), new DesignTimeSetupStatusProvider())
        {
        }
    }

    /// <summary>
    /// Starts with an empty workflow step list and a null sixth argument, and uses professional
    /// edition properties for the remaining edition-specific data.
    /// </summary>
    internal class DesignTimeMainWindowViewModel : MainWindowViewModel
    {
        public DesignTimeMainWindowViewModel() : base(new DesignTimeTranslationUpdater(), new DesignTimeCurrentVersionHelper(),
            new List<IWorkflowStep>(), new InteractionRequest(), new DesignTimeSetupStatusProvider(), null,
            new ProfessionalEditionProperties(), new UrlOpenCommand(new DesignTimeProcessStarter()))
        {
        }
    }

    /// <summary>
    /// Builds the free final view from professional edition properties, the default banner manager
    /// factory and a process starter that launches nothing.
    /// </summary>
    internal class DesignTimeFinalViewModel : FreeFinalViewModel
    {
        public DesignTimeFinalViewModel() : base(new DesignTimeTranslationUpdater(), new UrlOpenCommand(new DesignTimeProcessStarter()), new DesignTimeCurrentVersionHelper(),
            new ProfessionalEditionProperties(), new DefaultBannerManagerFactory(), new SetupStatusProvider(),
            new DesignTimeProcessStarter())
        {
        }
    }

    /// <summary>
    /// Uses an empty license checker builder and a license status helper with default-valued
    /// edition properties, and leaves the last four dependencies null.
    /// </summary>
    internal class DesignTimeOfflineActivationViewModel : OfflineActivationViewModel
    {
        public DesignTimeOfflineActivationViewModel() : base(new DesignTimeTranslationUpdater(), new EmptyLicenseCheckerBuilder(),
            new DesignTimeLicenseStatusHelper(), new InteractionRequest(), null, null, null, null)
        {
        }
    }

    /// <summary>
    /// Combines the default banner manager factory with a setup runner that raises one progress
    /// update and completes at once, plus a new WindowHandleProvider.
    /// </summary>
    internal class DesignTimeProgressViewModel : ProgressAdOfferViewModel
    {
        public DesignTimeProgressViewModel() : base(new DefaultBannerManagerFactory(), new DesignTimeTranslationUpdater(), new DesignTimeSetupRunner(),
            new DesignTimeSetupStatusProvider(), new DesignTimeProcessStarter(), new WindowHandleProvider())
        {
        }
    }

    /// <summary>
    /// The base needs only the translation updater.
    /// </summary>
    internal class DesignTimeProxySettingsViewModel : ProxySettingsViewModel
    {
        public DesignTimeProxySettingsViewModel() : base(new DesignTimeTranslationUpdater())
        {
        }
    }

    /// <summary>
    /// Uses a picker that returns an unsuccessful, empty result and passes null for the third and
    /// fourth arguments.
    /// </summary>
    internal class DesignTimeServiceConfigViewModelTerminalServer : ServiceConfigViewModelTerminalServer
    {
        public DesignTimeServiceConfigViewModelTerminalServer() : base(new DesignTimeTranslationUpdater(), new DesignTimeDirectoryObjectPicker(), null, null, new DesignTimeSetupStatusProvider())
        {
        }
    }

    /// <summary>
    /// Assembles the start view's full dependency set; the install directory helper uses a
    /// directory that reports nothing as existing and edition properties built from null, and the
    /// registry helper receives null as its first argument.
    /// </summary>
    internal class DesignTimeStartViewModel : StartViewModel
    {
        public DesignTimeStartViewModel() : base(new ProfessionalEditionProperties(), new DesignTimeTranslationUpdater(), new DesignTimeTranslationHelper(), new EmptyLicenseCheckerBuilder(),
            new InteractionRequest(), new InteractionInvoker(), new DesignTimePdfArchitectHelper(), new DesignTimeLicenseStatusHelper(), new UrlOpenCommand(new DesignTimeProcessStarter()),
            new DesignTimeUpdateManager(), new EnvironmentWrap(), new SetupStatusProvider(), new InstallDirectoryHelper(new DesignTimeDirectory(), new FreeEditionProperties(null)),
            new DefaultBannerManagerFactory(),
            new ShowLicenseCommand(new InteractionRequest(), new DesignTimeRuntimeFileLocationProvider()), new Kernel32Wrapper(), new PDFCreatorRegistryHelper(null, new ProfessionalEditionProperties()), new RequestHelper(new DesignTimeHashHelper()))
        {
        }
    }

    /// <summary>
    /// Passes edition properties whose members are all default values, and null for the last two
    /// dependencies.
    /// </summary>
    public class DesignTimeTrialExpiredViewModel : TrialExpiredViewModel
    {
        public DesignTimeTrialExpiredViewModel() : base(new DesignTimeTranslationUpdater(), new DesignTimeEditionProperties(), null, null)
        { }
    }
}
