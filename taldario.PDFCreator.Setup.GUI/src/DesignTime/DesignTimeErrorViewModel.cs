/*
 * Gives ErrorViewModel a parameterless constructor by passing in a translation updater that only
 * creates new translations, a setup runner with fixed results and a URL command whose process
 * starter launches nothing.
 */
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.ViewModels;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeErrorViewModel : ErrorViewModel
    {
        public DesignTimeErrorViewModel() : base(new DesignTimeTranslationUpdater(), new SetupStatusProvider(),
            new DesignTimeSetupRunner(),new UrlOpenCommand(new DesignTimeProcessStarter()))
        {
        }
    }
}
