namespace taldario.PDFCreator.Setup.Shared
{
    public enum WorkflowStep
    {
        Unknown,
        Start,
        StartWindow,
        TrialExpired,
        OfflineActivation,
        ServiceConfigServer,
        CheckForRunningApps,
        InstallationProgress,
        Final,
        BlockedInEnvironment,
        FileInUse
    }
}
