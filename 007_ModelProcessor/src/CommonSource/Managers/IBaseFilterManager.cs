/*
 * A manager over filter node data models and view models that also exposes all complex filters,
 * once as a palette object and once as a read-only set.
 */
using System.Collections.Generic;
using GTViewModelPalette;
using ModelProcessor.FeatureFilters.SmallestDimensionFeatureFilter;
using ModelProcessor.Filters;

namespace ModelProcessor.CommonSource.Managers
{
    public interface IBaseFilterManager : IManager<AbsFilterNodeDM, AbsFilterNodeVM>
    {
        GenericPaletteObject<IPaletteObject> AllComplexFilters { get; }
        IReadOnlySet<AbsComplexFilterDM> GetAllComplexFilters();
    }
}
