// Stand-in for Prism's region manager: it keeps which views are meant for which named region of a window.

using System;

namespace Prism.Regions
{
    public interface IRegionManager
    {
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);
    }
}
