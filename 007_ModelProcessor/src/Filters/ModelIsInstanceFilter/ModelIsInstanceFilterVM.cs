/*
 * View model for a filter with no settings; its settings view is EmptyUi closed over this class.
 */
using System.Linq.Expressions;
using ModelProcessor.UI;

namespace ModelProcessor.Filters.ModelIsInstanceFilter
{
  [FilterSettingsView(typeof(EmptyUi<ModelIsInstanceFilterVM>))]
  public sealed class ModelIsInstanceFilterVM: AbsFilterVM
  {
    public ModelIsInstanceFilterVM(ModelIsInstanceFilterDM dataModel) : base(dataModel)
    {
    }
  }
}
