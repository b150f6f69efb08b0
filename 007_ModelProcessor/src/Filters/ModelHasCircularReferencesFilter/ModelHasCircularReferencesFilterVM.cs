/*
 * View model for a filter with no settings of its own; its settings view is EmptyUi closed over
 * this class.
 */
using ModelProcessor.UI;

namespace ModelProcessor.Filters.ModelHasCircularReferencesFilter
{
  [FilterSettingsView(typeof(EmptyUi<ModelHasCircularReferencesFilterVM>))]
  public sealed class ModelHasCircularReferencesFilterVM : AbsFilterVM
  {
    public ModelHasCircularReferencesFilterVM(ModelHasCircularReferencesFilterDM dataModel) : base(dataModel)
    {
    }
  }
}
