/*
 * Extends the body-filter view model with the new body name, which it reads from and writes to the
 * data model it wraps.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.RenameBodyTask
{
    [SettingsView( typeof( RenameBodyTaskView ) )]
    public sealed class RenameBodyTaskVM : AbsTaskWithBodyFilterVM
    {
        private RenameBodyTaskDM dataModel;

        public RenameBodyTaskVM( RenameBodyTaskDM dm ) : base( dm )
        {
            dataModel = dm;
        }

        public ModelProcessorControls.DataClasses.RegexValue NewBodyName
        {
            get => dataModel.NewBodyName;

            // Set through the base's SetDmProperty with the current and the new value.
            set => SetDmProperty( ( val ) => dataModel.NewBodyName = val , NewBodyName , value );
        }
    }
}
