/*
 * Binds the file rename view to the file-operation view model without adding properties, so all
 * settings come from the base.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;

namespace ModelProcessor.Tasks.RenameFileTask
{
    [SettingsView(typeof(RenameFileTaskView))]
    public sealed class RenameFileTaskVM : AbsFileOperationTaskVM
    {
        public RenameFileTaskVM(RenameFileTaskDM dm) : base(dm)
        {
        }
    }
}
