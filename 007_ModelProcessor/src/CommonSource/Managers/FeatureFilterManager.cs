/*
 * Supplies the feature filter attribute types and key prefixes to the shared filter manager, which
 * maps, builds and groups feature filters with them. GetInstance creates the single instance on
 * its first call.
 */
using ModelProcessor.FeatureFilters;

namespace ModelProcessor.CommonSource.Managers;

/// <summary>
/// Manager singleton for the feature filters of the feature filter editor.
/// </summary>
public class FeatureFilterManager : AbsFilterManager<FeatureFilterViewModel, FeatureFilterSettingsView, ComplexFeatureFilterSettingsView>, IFeatureFilterManager
{
    private static FeatureFilterManager? _instance;

    public static FeatureFilterManager GetInstance() => _instance ??= new FeatureFilterManager();

    protected override string PaletteI18NKey => "FeatureFilters_Category";

    /// <summary>
    /// With category key Group, the icon key becomes FeatureFilter_Group.
    /// </summary>
    protected override string IconKeyPrefix => "FeatureFilter";

    protected override string PaletteTitleKey => "FeatureFilter_Screen_Palette_Title";
}
