using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.RenameBodyTask
{
    [SettingsView( typeof( RenameBodyTaskView ) )]
    public sealed class RenameBodyTaskVM : AbsTaskWithBodyFilterVM
    {
        private RenameBodyTaskDM dataModel;

        /// <summary>
        /// Writes pass through SetDmProperty, which receives the setter, the old value and the new
        /// value.
        /// </summary>
        public ModelProcessorControls.DataClasses.RegexValue NewBodyName
        {
            get => dataModel.NewBodyName;

            set => SetDmProperty( ( val ) => dataModel.NewBodyName = val , NewBodyName , value );
        }
    }
}
