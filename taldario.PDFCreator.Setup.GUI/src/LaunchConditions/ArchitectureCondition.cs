using System;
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
        private readonly Func<Architecture> _osArchitecture;

        public ArchitectureCondition(Func<Architecture> osArchitecture, ITranslationFactory translationFactory, ISetupStatusProvider setupStatusProvider)
            : base(translationFactory, setupStatusProvider)
        {
            _osArchitecture = osArchitecture;
        }

        public override ExitReason CheckCondition(bool isInteractive)
        {
            var architecture = _osArchitecture();
            if (architecture == Architecture.X86 || architecture == Architecture.X64)
                return ExitReason.None;

            return Fail(ExitReason.ArchitectureNotSupported, Translation.FormatArchitectureNotSupported(architecture), isInteractive);
        }
    }
}
