/*
 * Exposes a cross-section deletion task's name patterns to its settings view. The getter returns
 * the data model's own collection, and replacing it goes through SetDmProperty with the old and
 * new lists.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteCrossSectionTask
{
    [SettingsView( typeof( DeleteCrossSectionTaskView ) )]
    public sealed class DeleteCrossSectionTaskVM : AbsTaskVM
    {
        private DeleteCrossSectionTaskDM dm;

        public DeleteCrossSectionTaskVM( DeleteCrossSectionTaskDM dm ) : base( dm )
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
