namespace taldario.PDFCreator.Setup.Shared
{
    public enum ExitReason
    {
        None,
        Invalid,
        UnknownError,
        UnexpectedError,
        ExecuteMsi,
        UninstallProduct,
        FailedToUninstallBeforeInstall = UninstallProduct,
        InstallPrinterError,
        FailedLicenseCheck,
        FailedServiceLogonCheck,
        BlockedInstallationDirectoryAccess,
        FreeOnTerminalServer,
        FreeOnEms,
        FreeInBusinessOnly,
        MoreSecureProcessingCanceled,
        HigherVersionInstalled,
        IncompatibleProgramInstalled,
        ArchitectureNotSupported,
        CustomNotAllowedOnTerminalServer,
        CustomNotAllowedOnEms
    }
}
