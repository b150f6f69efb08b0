/*
 * Fills in the filter attribute types and key prefixes for the shared filter manager. GetInstance
 * creates one instance on its first call and then reuses it.
 */
using ModelProcessor.Filters;

namespace ModelProcessor.CommonSource.Managers;

/// <summary>
/// Manager singleton for the filters of the filter editor.
/// </summary>
public class FilterManager : AbsFilterManager<FilterViewModel, FilterSettingsView, ComplexFilterSettingsView>, IFilterManager
{
    private static FilterManager? _instance;

    public static FilterManager GetInstance() => _instance ??= new FilterManager();

    /// <summary>
    /// With category key Group, the title key becomes Filters_Category_Group.
    /// </summary>
    protected override string PaletteI18NKey => "Filters_Category";

    protected override string IconKeyPrefix => "Filter";

    protected override string PaletteTitleKey => "Filter_Screen_Palette_Title";
}
