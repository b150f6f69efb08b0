/*
 * Gives the settings view access to a family-table-instance deletion task's instance patterns. The
 * getter hands out the data model's own collection, so in-place edits reach it directly, while
 * assignment goes through SetDmProperty.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteFamilyTableInstanceTask
{

    [SettingsView( typeof( DeleteFamilyTableInstanceTaskView ) )]
    public sealed class DeleteFamilyTableInstanceTaskVM : AbsTaskVM
    {
        private DeleteFamilyTableInstanceTaskDM dm;

        public DeleteFamilyTableInstanceTaskVM( DeleteFamilyTableInstanceTaskDM dm ) : base( dm )
        {
            this.dm = dm;
        }

        public ObservableCollection<RegexValue> Instances
        {
            get => dm.Instances;
            set => SetDmProperty( val => dm.Instances = val, Instances, value, nameof( Instances ), true );
        }
    }
}
