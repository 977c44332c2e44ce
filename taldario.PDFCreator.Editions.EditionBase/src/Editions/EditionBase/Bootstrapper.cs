using System;
using System.Collections.Generic;
using System.Windows.Media;
using Prism.Regions;
using SimpleInjector;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Conversion.Settings.GroupPolicies;
using taldario.PDFCreator.Core.SettingsManagement;
using taldario.PDFCreator.Core.Startup;
using taldario.PDFCreator.Core.Startup.StartConditions;
using taldario.PDFCreator.Utilities;

namespace taldario.PDFCreator.Editions.EditionBase
{
    /// <summary>Registers the application in the container; each edition supplies its own parts.</summary>
    public abstract class Bootstrapper
    {
        protected internal abstract string EditionName { get; }
        protected internal abstract Color EditionHighlightColor { get; }
        protected abstract bool HideLicensing { get; }
        protected abstract string BannerProductName { get; }
        protected abstract EditionHelper EditionHelper { get; }

        public void ConfigureContainer(Container container)
        {
            container.RegisterInstance(EditionHelper);
            container.RegisterInstance(CreateSettingsProvider());

            RegisterSettingsLoader(container);
            RegisterUpdateAssistant(container);
            RegisterJobBuilder(container);
            RegisterInteractiveWorkflowManagerFactory(container);
            RegisterActivationHelper(container);
            RegisterUserTokenExtractor(container);
            RegisterPdfProcessor(container);
            RegisterNotificationService(container);
            RegisterDirectImageConversion(container);

            container.Collection.Register<IStartupCondition>(GetStartupConditions(new List<Type>()));
            container.Collection.Register<IStartupAction>(GetStartupActions());
            container.Register<CheckAllStartupConditions>();
            container.Register<IInteractionInvoker, InteractionInvoker>();
        }

        public abstract void InitializeServices(Container container);

        protected abstract void RegisterSettingsLoader(Container container);

        protected abstract void RegisterUpdateAssistant(Container container);

        protected abstract void RegisterJobBuilder(Container container);

        protected abstract void RegisterInteractiveWorkflowManagerFactory(Container container);

        protected abstract void RegisterActivationHelper(Container container);

        protected abstract void RegisterUserTokenExtractor(Container container);

        protected abstract void RegisterPdfProcessor(Container container);

        protected abstract void RegisterNotificationService(Container container);

        protected abstract void RegisterDirectImageConversion(Container container);

        /// <summary>The startup conditions in the order they are checked; the edition adds its own to the defaults.</summary>
        protected abstract IList<Type> GetStartupConditions(IList<Type> defaultConditions);

        /// <summary>The actions (<see cref="IStartupAction" />) run once the startup conditions are met; none by default.</summary>
        protected virtual Type[] GetStartupActions()
        {
            return new Type[0];
        }

        protected internal abstract void RegisterObsidianLicenseInteractions();

        protected abstract SettingsProvider CreateSettingsProvider();

        protected abstract IGpoSettings GetGpoSettings();

        public abstract void RegisterEditionDependentRegions(IRegionManager regionManager);

        /// <summary>The views of the print job window's regions; none by default.</summary>
        protected internal virtual List<(string regionName, Type viewType)> PrintJobShellViewRegister()
        {
            return new List<(string regionName, Type viewType)>();
        }
    }
}
