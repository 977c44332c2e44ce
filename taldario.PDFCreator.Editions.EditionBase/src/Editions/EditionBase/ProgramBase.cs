using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Prism.Regions;
using SimpleInjector;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Core.Startup;

namespace taldario.PDFCreator.Editions.EditionBase
{
    public static class ProgramBase
    {
        public static void Main(string[] args, Func<Bootstrapper> createBootstrapper)
        {
            var bootstrapper = createBootstrapper();
            var container = new Container();
            bootstrapper.ConfigureContainer(container);
            bootstrapper.InitializeServices(container);
            bootstrapper.RegisterObsidianLicenseInteractions();

            var application = new Application();
            var applicationName = "PDFCreator " + bootstrapper.EditionName;

            var result = container.GetInstance<CheckAllStartupConditions>().CheckAll();
            if (!result.IsSuccessful)
            {
                if (result.Interaction != null)
                    container.GetInstance<IInteractionInvoker>().Invoke(result.Interaction);
                else
                    MessageBox.Show(result.Message, applicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            foreach (var startupAction in container.GetAllInstances<IStartupAction>())
                startupAction.Execute();

            var regionManager = new RegionManager();
            bootstrapper.RegisterEditionDependentRegions(regionManager);
            foreach (var (regionName, viewType) in bootstrapper.PrintJobShellViewRegister())
                regionManager.RegisterViewWithRegion(regionName, viewType);

            application.Run(new Window
            {
                Title = applicationName,
                Width = 640,
                Height = 400,
                BorderThickness = new Thickness(4),
                BorderBrush = new SolidColorBrush(bootstrapper.EditionHighlightColor),
                Content = new TextBlock { Text = applicationName, Margin = new Thickness(24) }
            });
        }
    }
}
