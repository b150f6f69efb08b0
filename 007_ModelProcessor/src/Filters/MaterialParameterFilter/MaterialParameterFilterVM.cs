using GTViewModelPalette;
using ModelProcessor.Filters.ParameterFilter;

namespace ModelProcessor.Filters.MaterialParameterFilter;

/// <summary>
/// A view model that represents a MaterialParameterFilter. This filter is
/// regular ParameterFilter with with possible values and the current value of
/// its target parameter on the parabasis being implied to be populated with
/// data from the MTEgine material library.
/// </summary>
[FilterSettingsView(typeof(ParameterFilterView))]
public sealed class MaterialParameterFilterVM : AbsParameterValueFilterVM
{
   #region Model Property
   /// <summary>
   /// The typed DataModel override exposes this field, so callers get the material parameter model
   /// without casting.
   /// </summary>
   private readonly MaterialParameterFilterDM _dataModel;

   public MaterialParameterFilterVM(MaterialParameterFilterDM dataModel) : base(dataModel)
   {
      _dataModel = dataModel;
   }

   public override MaterialParameterFilterDM DataModel => _dataModel;
   #endregion
}
