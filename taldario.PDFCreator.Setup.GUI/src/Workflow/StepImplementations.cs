/*
 * Defines the concrete wizard steps, each pairing a view model type with a view and a step id; all
 * behavior comes from the base class. Some steps share a view or an id: ProgressStep and
 * ProgressAdOfferStep both use ProgressView with InstallationProgress, and FinalStep and
 * FreeFinalStep both use FinalView with Final. Code that looks steps up only by id cannot tell
 * such pairs apart.
 */
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.GUI.Views;
using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    public class StartStep : WorkflowStepBase<StartViewModel, StartView>
    {
        public StartStep(StartViewModel viewModel, StartView userControl) : base(viewModel, userControl,
            WorkflowStep.Start)
        {
        }
    }

    public class TrialExpiredStep : WorkflowStepBase<TrialExpiredViewModel, TrialExpiredView>
    {
        public TrialExpiredStep(TrialExpiredViewModel viewModel, TrialExpiredView userControl) : base(viewModel,
            userControl,
            WorkflowStep.TrialExpired)
        {
        }
    }

    public class OfflineActivationStep : WorkflowStepBase<OfflineActivationViewModel, OfflineActivationView>
    {
        public OfflineActivationStep(OfflineActivationViewModel viewModel, OfflineActivationView userControl) : base(
            viewModel, userControl, WorkflowStep.OfflineActivation)
        {
        }
    }

    public class ServiceConfigStepServer : WorkflowStepBase<ServiceConfigViewModelServer, ServiceConfigView>
    {
        /// <summary>
        /// Uses the same view as the terminal server step below.
        /// </summary>
        public ServiceConfigStepServer(ServiceConfigViewModelServer viewModel, ServiceConfigView userControl) : base(
            viewModel, userControl, WorkflowStep.ServiceConfigServer)
        {
        }
    }

    public class ServiceConfigStepTerminalServer : WorkflowStepBase<ServiceConfigViewModelTerminalServer,
        ServiceConfigView>
    {
        /// <summary>
        /// Reports ServiceConfigServer as its id and uses ServiceConfigView, like the server step
        /// above; only the view model type differs.
        /// </summary>
        public ServiceConfigStepTerminalServer(ServiceConfigViewModelTerminalServer viewModel,
            ServiceConfigView userControl)
            : base(viewModel, userControl, WorkflowStep.ServiceConfigServer)
        {
        }
    }

    public class CheckForRunningAppsStep : WorkflowStepBase<CheckForRunningAppsViewModel, CheckRunningAppsView>
    {
        public CheckForRunningAppsStep(CheckForRunningAppsViewModel viewModel, CheckRunningAppsView userControl) : base(
            viewModel, userControl, WorkflowStep.CheckForRunningApps)
        {
        }
    }

    public class ProgressStep : WorkflowStepBase<ProgressViewModel, ProgressView>
    {
        public ProgressStep(ProgressViewModel viewModel, ProgressView userControl) : base(viewModel, userControl,
            WorkflowStep.InstallationProgress)
        {
        }
    }

    /// <summary>
    /// Differs from ProgressStep only in its view model; the view and id are the same.
    /// </summary>
    public class ProgressAdOfferStep : WorkflowStepBase<ProgressAdOfferViewModel, ProgressView>
    {
        public ProgressAdOfferStep(ProgressAdOfferViewModel viewModel, ProgressView userControl) : base(viewModel,
            userControl, WorkflowStep.InstallationProgress)
        {
        }
    }

    public class ArchitectSecondChanceStep : WorkflowStepBase<ArchitectSecondChanceViewModel,
        ArchitectSecondChanceView>
    {
        /// <summary>
        /// Reports StartWindow as its id, as ArchitectBusinessStep also does.
        /// </summary>
        public ArchitectSecondChanceStep(ArchitectSecondChanceViewModel viewModel, ArchitectSecondChanceView userControl)
            : base(viewModel, userControl, WorkflowStep.StartWindow)
        {
        }
    }

    public class ArchitectBusinessStep : WorkflowStepBase<ArchitectBusinessViewModel, ArchitectBusinessView>
    {
        public ArchitectBusinessStep(ArchitectBusinessViewModel viewModel, ArchitectBusinessView userControl) : base(
            viewModel, userControl, WorkflowStep.StartWindow)
        {
        }
    }

    public class FinalStep : WorkflowStepBase<FinalViewModel, FinalView>
    {
        public FinalStep(FinalViewModel viewModel, FinalView userControl) : base(viewModel, userControl,
            WorkflowStep.Final)
        {
        }
    }

    public class FreeFinalStep : WorkflowStepBase<FreeFinalViewModel, FinalView>
    {
        public FreeFinalStep(FreeFinalViewModel viewModel, FinalView userControl) : base(viewModel, userControl,
            WorkflowStep.Final)
        {
        }
    }

    public class BlockedInEnvironmentStep : WorkflowStepBase<BlockedInEnvironmentViewModel, BlockedInEnvironmentView>
    {
        public BlockedInEnvironmentStep(BlockedInEnvironmentViewModel viewModel, BlockedInEnvironmentView userControl) :
            base(viewModel, userControl, WorkflowStep.BlockedInEnvironment)
        {
        }
    }

    /// <summary>
    /// Adds ShowError through IErrorStep and keeps a typed view model reference, because the base
    /// class stores only the interface.
    /// </summary>
    public class ErrorStep : WorkflowStepBase<ErrorViewModel, ErrorView>, IErrorStep
    {
        private readonly ErrorViewModel _viewModel;

        /// <summary>
        /// The error step reports FileInUse as its id.
        /// </summary>
        public ErrorStep(ErrorViewModel viewModel, ErrorView userControl) : base(viewModel, userControl,
            WorkflowStep.FileInUse)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Returns the view model's task so the caller can await the error display.
        /// </summary>
        public System.Threading.Tasks.Task ShowError(System.Exception exception)
        {
            return _viewModel.ShowError(exception);
        }
    }
}
