using SimpleInjector;

namespace taldario.PDFCreator.UI.PrismHelper.Prism.SimpleInjector
{
    public static class NavigationRegistrationExtensions
    {
        /// <summary>Registers the view so that navigation to it (by its type name) can build it through the container.</summary>
        public static void RegisterTypeForNavigation<TView>(this Container container) where TView : class
        {
            container.Register<TView>();
        }
    }
}
