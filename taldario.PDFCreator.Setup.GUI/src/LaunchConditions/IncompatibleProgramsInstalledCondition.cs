using System.Linq;
using taldario.PDFCreator.Setup.Shared;
using Translatable;
using WixSharpHelpers;

namespace taldario.PDFCreator.Setup.GUI.LaunchConditions
{
    /// <summary>
    /// Programs that do not go together with the edition (installer products and Inno Setup programs) are installed.
    /// </summary>
    public class IncompatibleProgramsInstalledCondition : LaunchConditionBase
    {
        private readonly IInstalledProgramsHelper _installedProgramsHelper;
        private readonly IEditionProperties _editionProperties;

        public IncompatibleProgramsInstalledCondition(IInstalledProgramsHelper installedProgramsHelper, IEditionProperties editionProperties,
            ITranslationFactory translationFactory, ISetupStatusProvider setupStatusProvider)
            : base(translationFactory, setupStatusProvider)
        {
            _installedProgramsHelper = installedProgramsHelper;
            _editionProperties = editionProperties;
        }

        public override ExitReason CheckCondition(bool isInteractive)
        {
            var programs = _installedProgramsHelper.GetInstalledMsiPrograms(_editionProperties.IncompatibleProductsMsi, true)
                .Concat(_installedProgramsHelper.GetInstalledInnoSetupPrograms(_editionProperties.IncompatibleProductsInnoSetup))
                .ToList();
            if (!programs.Any())
                return ExitReason.None;

            var message = Translation.IncompatibleProgramInstalled(_editionProperties.EditionName, programs);
            return Fail(ExitReason.IncompatibleProgramInstalled, message, isInteractive);
        }
    }
}
