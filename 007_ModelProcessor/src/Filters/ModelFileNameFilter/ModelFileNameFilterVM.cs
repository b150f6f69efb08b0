/*
 * View model for a file-name filter that uses the name-based filter base and a dedicated settings
 * view.
 */
using System.Linq.Expressions;

namespace ModelProcessor.Filters.ModelFileNameFilter
{
  [FilterSettingsView(typeof(ModelFileNameFilterView))]
  public sealed class ModelFileNameFilterVM : AbsFilterWithNameVM
  {
    public ModelFileNameFilterVM(ModelFileNameFilterDM dataModel) : base(dataModel)
    {
    }
  }
}
