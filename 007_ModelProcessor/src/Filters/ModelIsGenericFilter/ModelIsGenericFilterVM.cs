/*
 * View model for a settings-free filter; its settings view is EmptyUi over this class.
 */
using ModelProcessor.UI;

namespace ModelProcessor.Filters.ModelIsGenericFilter
{
  [FilterSettingsView(typeof(EmptyUi<ModelIsGenericFilterVM>))]
  public sealed class ModelIsGenericFilterVM: AbsFilterVM
  {
    public ModelIsGenericFilterVM(ModelIsGenericFilterDM dataModel): base(dataModel)
    {
    }
  }
}
