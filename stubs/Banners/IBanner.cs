// Stand-in for taldario.Banners (the ad banner library): the ad service is not rebuilt; a banner manager answers
// only from the banners it is given (the setup gives the banners it ships itself).

namespace taldario.Banners
{
    public interface IBanner
    {
    }
}
