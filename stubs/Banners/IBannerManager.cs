// Stand-in for taldario.Banners (the ad banner library): the ad service is not rebuilt; a banner manager answers
// only from the banners it is given (the setup gives the banners it ships itself).
using System.Threading.Tasks;

namespace taldario.Banners
{
    public interface IBannerManager
    {
        /// <summary>One of the banners for the slot, or null when there is none.</summary>
        Task<IBanner> GetRandomBanner(string slot);

        Task LoadBanners();
    }
}
