using System.Runtime.InteropServices;
using taldario.PDFCreator.Setup.Shared;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.LaunchConditions
{
    /// <summary>
    /// Windows runs on a processor architecture other than x86 or x64.
    /// </summary>
    public class ArchitectureCondition : LaunchConditionBase
    {
        public ArchitectureCondition(ITranslationFactory translationFactory) : base(translationFactory)
        {
        }

        protected virtual Architecture OsArchitecture => RuntimeInformation.OSArchitecture;

        public override ExitReason CheckCondition(bool isInteractive)
        {
            var architecture = OsArchitecture;
            if (architecture == Architecture.X86 || architecture == Architecture.X64)
                return ExitReason.None;

            return Fail(ExitReason.ArchitectureNotSupported, Translation.FormatArchitectureNotSupported(architecture), isInteractive);
        }
    }
}
