/*
 * Holds the settings of a task that deletes cross sections whose names match a list of patterns,
 * saved to XML as DeleteCrossSection. A new task's Creo scope covers every solid model kind. Clone
 * makes an empty instance and fills it through CloneFrom, which deep-copies the patterns. Equality
 * checks the base state, then the patterns in order.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

using CyraRel.Attributes;

using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteCrossSectionTask
{
    [GTXmlType( "DeleteCrossSection" )]
    [Categorized( Category.CrossSection )]
    [TaskViewModel( typeof( DeleteCrossSectionTaskVM ) )]
    [TitleKey( "Tasks_DeleteCrossSectionTask_Title" )]
    [DescriptionKey( "Tasks_DeleteCrossSectionTask_Description" )]
    [TaskColor( TaskColor.Removing )]
    [TaskScope( Scope.Body )]
    [Since( 2025, 2, 26 )]
    [HelpKey( "mp_Task_DeleteCrossSection" )]
    public sealed class DeleteCrossSectionTaskDM : AbsTaskDM, IDeepCopyable<DeleteCrossSectionTaskDM>, ICloneable, System.IEquatable<DeleteCrossSectionTaskDM>
    {
        [field: GTXmlField( "CreoScope" )]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
            [ .. CreoModelKindExtensions.AllSolidCreoModelKinds().Select( v => new CreoModelTypes( v ) ) ];

        [field: GTXmlField( "Names" )]
        public ObservableCollection<RegexValue> Names { get; set; } = [];

        public override void CloneFrom( object instance )
        {
            // The cast throws InvalidCastException when given any other type.
            DeleteCrossSectionTaskDM other = (DeleteCrossSectionTaskDM)instance;
            base.CloneFrom( other );
            // Cloning each entry into a fresh collection keeps the copy's patterns independent of
            // the source's.
            Names = new( other.Names.Select( n => n.Clone() ) );
        }

        public override AbsTaskNodeDM Clone()
        {
            DeleteCrossSectionTaskDM clone = new();
            clone.CloneFrom( this );
            return clone;
        }

        DeleteCrossSectionTaskDM IDeepCopyable<DeleteCrossSectionTaskDM>.Clone() => (DeleteCrossSectionTaskDM)Clone();

        public bool Equals( DeleteCrossSectionTaskDM? other )
        {
            if( other is null ) { return false; }
            if( ReferenceEquals( this, other ) ) { return true; }

            // SequenceEqual compares position by position, so the same patterns in another order
            // make the tasks unequal.
            return base.Equals( other ) &&
                Names.SequenceEqual( other.Names );
        }

        public override bool Equals( object? obj ) => ReferenceEquals( this, obj ) || ( obj is DeleteCrossSectionTaskDM other && Equals( other ) );

        /// <summary>
        /// Patterns are joined with a comma and a space; an empty list leaves the text ending in
        /// "named ".
        /// </summary>
        public override string ToString() => $"{base.ToString()} - Delete all cross sections named {string.Join( ", ", Names.Select( n => n ) )}";
    }
}
