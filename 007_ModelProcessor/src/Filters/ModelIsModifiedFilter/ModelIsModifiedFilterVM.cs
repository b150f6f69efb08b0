/*
 * View model for a settings-free filter; its settings view is EmptyUi over this class.
 */
using ModelProcessor.UI;

namespace ModelProcessor.Filters.ModelIsModifiedFilter
{
  [FilterSettingsView(typeof(EmptyUi<ModelIsModifiedFilterVM>))]
  public sealed class ModelIsModifiedFilterVM: AbsFilterVM
  {
    public ModelIsModifiedFilterVM(ModelIsModifiedFilterDM dataModel): base(dataModel)
    {
    }
  }
}
