/*
 * Defines the saved task data for deleting bodies. It adds nothing of its own beyond a Creo scope
 * limited to parts, so copying, equality and the text form all defer to the body-filter base
 * class. Clone builds an empty instance and fills it through CloneFrom.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

using CyraRel.Attributes;

using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteBodyTask
{
    /// <summary>
    /// Tas with only a body filter, nothing else
    /// </summary>
    [GTXmlType( "DeleteBody" )]
    [Categorized( Category.Body )]
    [TaskViewModel( typeof( DeleteBodyTaskVM ) )]
    [TitleKey( "Tasks_DeleteBodyTask_Title" )]
    [DescriptionKey( "Tasks_DeleteBodyTask_Description" )]
    [TaskColor( TaskColor.Removing )]
    [TaskScope( Scope.Body )]
    [Since( 2026, 3, 20 )]
    public sealed class DeleteBodyTaskDM : AbsTaskWithBodyFilterDM, IDeepCopyable<DeleteBodyTaskDM>, ICloneable, IEquatable<DeleteBodyTaskDM>
    {
        /// <summary>
        /// Serialized under the XML name CreoScope; the default list holds only the Part kind, so a
        /// fresh task applies to parts alone.
        /// </summary>
        [field: GTXmlField( "CreoScope" )]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
            [ new( CreoModelKind.Part ) ];

        public override DeleteBodyTaskDM Clone()
        {
            DeleteBodyTaskDM clone = new();
            clone.CloneFrom( this );
            return clone;
        }

        /// <summary>
        /// The cast throws for any instance that is not a DeleteBodyTaskDM; with no fields of its
        /// own, copying the base state is the whole job.
        /// </summary>
        public override void CloneFrom( object instance )
        {
            DeleteBodyTaskDM other = (DeleteBodyTaskDM)instance;
            base.CloneFrom( other );
        }

        public bool Equals( DeleteBodyTaskDM? other )
        {
            if( other is null )
            {
                return false;
            }

            if( ReferenceEquals( this, other ) )
            {
                return true;
            }

            return base.Equals( other );
        }

        public override bool Equals( object? obj ) => ReferenceEquals( this, obj ) || ( obj is DeleteBodyTaskDM other && Equals( other ) );

        public override string ToString() => $"{base.ToString()} - Delete Body";
    }
}
