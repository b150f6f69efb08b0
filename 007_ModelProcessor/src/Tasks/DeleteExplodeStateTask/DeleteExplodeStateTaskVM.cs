/*
 * Gives the settings view access to an explode-state deletion task's name patterns. Reads return
 * the data model's collection itself, and assignments pass through SetDmProperty with the current
 * and new lists.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteExplodeStateTask
{
    [SettingsView( typeof( DeleteExplodeStateTaskView ) )]
    public sealed class DeleteExplodeStateTaskVM : AbsTaskVM
    {
        private DeleteExplodeStateTaskDM dm;

        public DeleteExplodeStateTaskVM( DeleteExplodeStateTaskDM dm ) : base( dm )
        {
            this.dm = dm;
        }

        public ObservableCollection<RegexValue> Names
        {
            get => dm.Names;
            set => SetDmProperty( val => dm.Names = val, Names, value, nameof( Names ), true );
        }
    }
}
