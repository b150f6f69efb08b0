/*
 * Binds the unused-drawing-models task to a generic empty settings view, because it adds no
 * properties to the base view model.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI;

namespace ModelProcessor.Tasks.RemoveUnusedDrawingModelsTask
{
    [SettingsView( typeof( EmptyUi<RemoveUnusedDrawingModelsTaskVM> ) )]
    public sealed class RemoveUnusedDrawingModelsTaskVM : AbsTaskVM
    {
        public RemoveUnusedDrawingModelsTaskVM( RemoveUnusedDrawingModelsTaskDM dm ) : base( dm )
        {
        }
    }
}
