/*
 * Holds the settings of a task that deletes combined states whose names match a list of patterns,
 * serialized to XML as DeleteCombinedState. The default Creo scope lists every solid model kind.
 * Clone creates an empty instance and copies into it via CloneFrom, which deep-copies the name
 * list so a clone can be edited apart from its source. Equality compares the base state and then
 * the list in order.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

using CyraRel.Attributes;

using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteCombinedStateTask
{
    [GTXmlType( "DeleteCombinedState" )]
    [Categorized( Category.CombinedState )]
    [TaskViewModel( typeof( DeleteCombinedStateTaskVM ) )]
    [TitleKey( "Tasks_DeleteCombinedStateTask_Title" )]
    [DescriptionKey( "Tasks_DeleteCombinedStateTask_Description" )]
    [TaskColor( TaskColor.Removing )]
    [TaskScope( Scope.Body )]
    [HelpKey( "mp_Task_DelCombView" )]
    [Since( 2024, 8, 22 )]
    public sealed class DeleteCombinedStateTaskDM : AbsTaskDM, IDeepCopyable<DeleteCombinedStateTaskDM>, ICloneable, System.IEquatable<DeleteCombinedStateTaskDM>
    {
        [field: GTXmlField( "CreoScope" )]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
            [ .. CreoModelKindExtensions.AllSolidCreoModelKinds().Select( v => new CreoModelTypes( v ) ) ];

        [field: GTXmlField( "Names" )]
        public ObservableCollection<RegexValue> Names { get; set; } = [];

        public override void CloneFrom( object instance )
        {
            DeleteCombinedStateTaskDM other = (DeleteCombinedStateTaskDM)instance;
            base.CloneFrom( other );
            // Each pattern is cloned into a new collection, so edits to the copy's list or to its
            // entries leave the source untouched.
            Names = new( other.Names.Select( n => n.Clone() ) );
        }

        public override AbsTaskNodeDM Clone()
        {
            DeleteCombinedStateTaskDM clone = new();
            clone.CloneFrom( this );
            return clone;
        }

        DeleteCombinedStateTaskDM IDeepCopyable<DeleteCombinedStateTaskDM>.Clone() => (DeleteCombinedStateTaskDM)Clone();

        public bool Equals( DeleteCombinedStateTaskDM? other )
        {
            if( other is null ) { return false; }
            if( ReferenceEquals( this, other ) ) { return true; }

            // Order counts: a list A, B does not equal B, A, even though both hold the same
            // patterns.
            return base.Equals( other ) &&
                Names.SequenceEqual( other.Names );
        }

        public override bool Equals( object? obj ) => ReferenceEquals( this, obj ) || ( obj is DeleteCombinedStateTaskDM other && Equals( other ) );

        /// <summary>
        /// With an empty list the text ends in "named " with nothing after it.
        /// </summary>
        public override string ToString() => $"{base.ToString()} - Delete all combined states named {string.Join( ", ", Names.Select( n => n ) )}";
    }
}
