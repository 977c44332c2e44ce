// Stand-in for taldario.Banners (the ad banner library): the ad service is not rebuilt; a banner manager answers
// only from the banners it is given (the setup gives the banners it ships itself).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace taldario.Banners
{
    public class BannerManager : IBannerManager
    {
        private static readonly Random Random = new Random();
        private readonly List<(string Slot, Func<IBanner> Create)> _banners;

        /// <param name="banners">The banners there are, each with the slot it is shown in.</param>
        public BannerManager(IEnumerable<(string Slot, Func<IBanner> Create)> banners)
        {
            _banners = banners.ToList();
        }

        public Task<IBanner> GetRandomBanner(string slot)
        {
            var candidates = _banners.Where(b => b.Slot == slot).ToList();
            if (candidates.Count == 0)
                return Task.FromResult<IBanner>(null);

            lock (Random)
                return Task.FromResult(candidates[Random.Next(candidates.Count)].Create());
        }

        /// <summary>The banners are the ones given, so there is nothing to fetch.</summary>
        public Task LoadBanners()
        {
            return Task.CompletedTask;
        }
    }
}
