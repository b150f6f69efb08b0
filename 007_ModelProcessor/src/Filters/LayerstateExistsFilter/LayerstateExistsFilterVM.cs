using GTViewModelPalette;
using ModelProcessor.CommonSource;

namespace ModelProcessor.Filters.LayerstateExistsFilter;

/// <summary>
/// Viewmodel wrapping the <see cref="LayerstateExistsFilterDM"/>; leveraging logic inherited from
/// <see cref="AbsFilterWithNameVM"/>.
/// </summary>
[FilterSettingsView(typeof(LayerstateExistsFilterView))]
public sealed class LayerstateExistsFilterVM : AbsFilterWithNameVM
{
   /// <summary>
   /// Construct a new <see cref="LayerstateExistsFilterVM"/> to wrap the provided <see cref="LayerstateExistsFilterDM"/> instance.
   /// </summary>
   /// <param name="dataModel">An instance of <see cref="LayerstateExistsFilterDM"/> that this viewmodel will wrap.</param>
   public LayerstateExistsFilterVM(LayerstateExistsFilterDM dataModel) : base(dataModel)
   {
   }
}
