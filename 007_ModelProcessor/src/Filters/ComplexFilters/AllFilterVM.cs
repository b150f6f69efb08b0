using ModelProcessor.CommonSource.Managers;

namespace ModelProcessor.Filters.ComplexFilters;

/// <summary>
/// Provides bindings for the <see cref="AllFilterDM"/>'s View Model.
/// </summary>
[ComplexFilterSettingsView(typeof(ComplexFilterView))]
public sealed class AllFilterVM : AbsComplexFilterVM
{
    /// <inheritdoc />
    public AllFilterVM(AllFilterDM filter) : base(filter)
    {
    }

    /// <inheritdoc />
    public override IBaseFilterManager Manager => FilterManager.GetInstance();
}
