/*
 * Exposes the File of the data model it was built with to the settings view.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.RemoveFileFromWorkspaceTask
{
    [SettingsView( typeof( RemoveFileFromWorkspaceTaskView ) )]
    public sealed class RemoveFileFromWorkspaceTaskVM : AbsTaskVM
    {
        private RemoveFileFromWorkspaceTaskDM dataModel;

        public RemoveFileFromWorkspaceTaskVM( RemoveFileFromWorkspaceTaskDM dm ) : base( dm )
        {
            dataModel = dm;
        }

        public ModelProcessorControls.DataClasses.RegexValue File
        {
            get => dataModel.File;

            // Writes go through the base's SetDmProperty with an assigning lambda, the current
            // File and the new value.
            set => SetDmProperty( ( val ) => dataModel.File = val , File , value );
        }
    }
}
