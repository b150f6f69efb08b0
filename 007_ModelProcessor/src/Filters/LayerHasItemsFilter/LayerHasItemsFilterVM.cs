/*
 * Exposes a layer-has-items filter's Value text and Operator to its settings view, reading each
 * straight from the wrapped data model and routing each write through the inherited SetDmProperty
 * with a setter, the current value and the new one.
 */
using GTViewModelPalette;
using ModelProcessor.CommonSource;

namespace ModelProcessor.Filters.LayerHasItemsFilter;

/// <summary>
/// View model for the <see cref="LayerHasItemsFilterDM"/> class.
/// </summary>
[FilterSettingsView(typeof(LayerHasItemsFilterView))]
public sealed class LayerHasItemsFilterVM : AbsFilterWithNameVM
{
   private readonly LayerHasItemsFilterDM _dataModel;

   public LayerHasItemsFilterVM(LayerHasItemsFilterDM dataModel) : base(dataModel)
   {
      _dataModel = dataModel;
   }

   public string Value
   {
      get => _dataModel.Value;
      set => SetDmProperty(val => _dataModel.Value = val, _dataModel.Value, value);
   }

   public Operator Operator
   {
      get => _dataModel.Operator;
      set => SetDmProperty(val => _dataModel.Operator = val, _dataModel.Operator, value);
   }
}
