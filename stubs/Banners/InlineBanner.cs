// Stand-in for taldario.Banners (the ad banner library): the ad service is not rebuilt; a banner manager answers
// only from the banners it is given (the setup gives the banners it ships itself).
using System;
using System.Windows;

namespace taldario.Banners
{
    /// <summary>A banner shown inside the program's window.</summary>
    public class InlineBanner : IBanner
    {
        public InlineBanner(Lazy<UIElement> uiElement)
        {
            UiElement = uiElement;
        }

        public Lazy<UIElement> UiElement { get; }
    }
}
