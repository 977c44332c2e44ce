// Stand-in for Prism's region manager: it keeps which views are meant for which named region of a window.

using System;
using System.Collections.Generic;

namespace Prism.Regions
{
    public class RegionManager : IRegionManager
    {
        private readonly Dictionary<string, List<Type>> _viewsByRegion = new Dictionary<string, List<Type>>();

        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            if (!_viewsByRegion.TryGetValue(regionName, out var views))
                _viewsByRegion[regionName] = views = new List<Type>();
            views.Add(viewType);
            return this;
        }
    }
}
