/*
 * Hands the data model to the view model base; with no properties to bind, its settings view is an
 * empty UI.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI;

namespace ModelProcessor.Tasks.CancelFeatureInsertPositionTask
{
    [SettingsView(typeof(EmptyUi<CancelFeatureInsertPositionTaskVM>))]
    public sealed class CancelFeatureInsertPositionTaskVM : AbsTaskVM
    {
        public CancelFeatureInsertPositionTaskVM(CancelFeatureInsertPositionTaskDM dm) : base(dm)
        {
        }
    }
}
