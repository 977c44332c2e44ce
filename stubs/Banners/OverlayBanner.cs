// Stand-in for taldario.Banners (the ad banner library): the ad service is not rebuilt; a banner manager answers
// only from the banners it is given (the setup gives the banners it ships itself).

namespace taldario.Banners
{
    /// <summary>A banner shown by a program of its own, over the program's window.</summary>
    public class OverlayBanner : IBanner
    {
        public OverlayBanner(string exePath, string arguments)
        {
            ExePath = exePath;
            Arguments = arguments;
        }

        public string ExePath { get; }

        public string Arguments { get; }
    }
}
