/*
 * View model for a filter with no settings; its settings view is EmptyUi closed over this class.
 */
using System.Linq.Expressions;
using ModelProcessor.UI;

namespace ModelProcessor.Filters.ModelIsExplodedFilter
{
  [FilterSettingsView(typeof(EmptyUi<ModelIsExplodedFilterVM>))]
  public sealed class ModelIsExplodedFilterVM: AbsFilterVM
  {
    public ModelIsExplodedFilterVM(ModelIsExplodedFilterDM dataModel) : base(dataModel)
    {
    }
  }
}
