/*
 * Exposes the Status of a layer-status filter, typed as the LayerStatus used by the
 * set-layer-status task, to its settings view; reads come from the wrapped data model and writes
 * go through the inherited SetDmProperty.
 */
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.SetLayerStatusTask;

namespace ModelProcessor.Filters.LayerHasStatusFilter;

/// <summary>
/// View model for the <see cref="LayerHasStatusFilterDM"/> class.
/// </summary>
[FilterSettingsView(typeof(LayerHasStatusFilterView))]
public sealed class LayerHasStatusFilterVM : AbsFilterWithNameVM
{
   private readonly LayerHasStatusFilterDM _dataModel;

   public LayerHasStatusFilterVM(LayerHasStatusFilterDM dataModel) : base(dataModel)
   {
      _dataModel = dataModel;
   }

   public LayerStatus Status
   {
      get => _dataModel.Status;
      set => SetDmProperty(val => _dataModel.Status = val, _dataModel.Status, value);
   }
}
