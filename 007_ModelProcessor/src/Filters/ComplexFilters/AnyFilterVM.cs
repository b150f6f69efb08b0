using ModelProcessor.CommonSource.Managers;

namespace ModelProcessor.Filters.ComplexFilters;

/// <summary>
/// Provides bindings for the <see cref="AnyFilterDM"/>'s View Model.
/// </summary>
[ComplexFilterSettingsView(typeof(ComplexFilterView))]
public sealed class AnyFilterVM : AbsComplexFilterVM
{
    /// <inheritdoc />
    public AnyFilterVM(AnyFilterDM filter) : base(filter)
    {
    }

    /// <inheritdoc />
    public override IBaseFilterManager Manager => FilterManager.GetInstance();
}
