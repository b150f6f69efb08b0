/*
 * Holds the settings of a task that deletes explode states whose names match a list of patterns,
 * written to XML as DeleteExplodeState. Its default Creo scope holds only the Assembly kind. Clone
 * creates an empty instance and fills it via CloneFrom, which deep-copies the patterns. Equality
 * compares the base state and then the patterns in order.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

using CyraRel.Attributes;

using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteExplodeStateTask
{
    [GTXmlType( "DeleteExplodeState" )]
    [Categorized( Category.ExplodeState )]
    [TaskViewModel( typeof( DeleteExplodeStateTaskVM ) )]
    [TitleKey( "Tasks_DeleteExplodeStateTask_Title" )]
    [DescriptionKey( "Tasks_DeleteExplodeStateTask_Description" )]
    [TaskColor( TaskColor.Removing )]
    [TaskScope( Scope.Body )]
    [HelpKey( "mp_Task_DelExp" )]
    [Since( 2024, 4, 10 )]
    public sealed class DeleteExplodeStateTaskDM : AbsTaskDM, IDeepCopyable<DeleteExplodeStateTaskDM>, ICloneable, System.IEquatable<DeleteExplodeStateTaskDM>
    {
        /// <summary>
        /// Serialized as CreoScope; a fresh task applies to assemblies only.
        /// </summary>
        [field: GTXmlField( "CreoScope" )]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
            [ new( CreoModelKind.Assembly ) ];

        [field: GTXmlField( "Names" )]
        public ObservableCollection<RegexValue> Names { get; set; } = [];

        public override void CloneFrom( object instance )
        {
            DeleteExplodeStateTaskDM other = (DeleteExplodeStateTaskDM)instance;
            base.CloneFrom( other );
            // Each pattern is cloned into a new collection so later edits on either task stay
            // separate.
            Names = new( other.Names.Select( n => n.Clone() ) );
        }

        public override AbsTaskNodeDM Clone()
        {
            DeleteExplodeStateTaskDM clone = new();
            clone.CloneFrom( this );
            return clone;
        }

        DeleteExplodeStateTaskDM IDeepCopyable<DeleteExplodeStateTaskDM>.Clone() => (DeleteExplodeStateTaskDM)Clone();

        public bool Equals( DeleteExplodeStateTaskDM? other )
        {
            if( other is null ) { return false; }
            if( ReferenceEquals( this, other ) ) { return true; }

            // Both lists must hold equal patterns at the same positions.
            return base.Equals( other ) &&
                Names.SequenceEqual( other.Names );
        }

        public override bool Equals( object? obj ) => ReferenceEquals( this, obj ) || ( obj is DeleteExplodeStateTaskDM other && Equals( other ) );

        /// <summary>
        /// An empty list leaves the text ending after "named ".
        /// </summary>
        public override string ToString() => $"{base.ToString()} - Delete all explode states named {string.Join( ", ", Names.Select( n => n ) )}";
    }
}
