using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;
using WixSharpHelpers;

namespace taldario.PDFCreator.Setup.GUI.LaunchConditions
{
    /// <summary>
    /// A higher version of the edition is installed: the setup does not downgrade.
    /// </summary>
    public class HigherVersionInstalledCondition : LaunchConditionBase
    {
        private readonly IMsiHelper _msiHelper;
        private readonly IEditionProperties _editionProperties;
        private readonly ICurrentVersionHelper _currentVersionHelper;

        public HigherVersionInstalledCondition(IMsiHelper msiHelper, IEditionProperties editionProperties, ICurrentVersionHelper currentVersionHelper,
            ITranslationFactory translationFactory, ISetupStatusProvider setupStatusProvider)
            : base(translationFactory, setupStatusProvider)
        {
            _msiHelper = msiHelper;
            _editionProperties = editionProperties;
            _currentVersionHelper = currentVersionHelper;
        }

        public override ExitReason CheckCondition(bool isInteractive)
        {
            var installedVersion = _msiHelper.GetInstalledVersion(_editionProperties.MsiUpgradeCodeGuid);
            if (installedVersion == null || installedVersion <= _currentVersionHelper.GetApplicationVersion())
                return ExitReason.None;

            return Fail(ExitReason.HigherVersionInstalled, Translation.HigherVersionInstalled, isInteractive);
        }
    }
}
