/*
 * View model for a filter with no settings; its settings view is EmptyUi closed over this class.
 */
using System.Linq.Expressions;
using ModelProcessor.UI;

namespace ModelProcessor.Filters.ModelIsEmbeddedFilter
{
  [FilterSettingsView(typeof(EmptyUi<ModelIsEmbeddedFilterVM>))]
  public sealed class ModelIsEmbeddedFilterVM: AbsFilterVM
  {
    public ModelIsEmbeddedFilterVM(ModelIsEmbeddedFilterDM dataModel) : base(dataModel)
    {
    }
  }
}
