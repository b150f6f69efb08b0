/*
 * Defines a task that carries no settings of its own apart from the set of Creo model kinds it
 * applies to. Its attributes register the XML element name, category, colour, view model, resource
 * keys for title, description and help, and the header, body and footer scopes. Copying and
 * equality are left entirely to the base class.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

using System.Collections.ObjectModel;
using System.Linq;


namespace ModelProcessor.Tasks.ResetErrorStateTask
{
    [GTXmlType( "ResetErrorState" )]
    [Categorized( Category.ModelProcessor )]
    [TaskColor( TaskColor.Environment )]
    [TaskViewModel( typeof( ResetErrorStateTaskVM ) )]
    [TitleKey( "Tasks_ResetErrorStateTask_Title" )]
    [DescriptionKey( "Tasks_ResetErrorStateTask_Description" )]
    [TaskScope( Scope.Header, Scope.Body, Scope.Footer )]
    [HelpKey( "mp_Task_Reset_Error_State" )]
    [Since( 2024, 11, 6 )]
    public sealed class ResetErrorStateTaskDM : AbsTaskDM, IDeepCopyable<ResetErrorStateTaskDM>, IEquatable<ResetErrorStateTaskDM>
    {
        /// <summary>
        /// Starts with one entry for each kind from AllCreoModelKinds, so a new task covers every
        /// model kind until the user narrows it; stored under the XML name "CreoScope".
        /// </summary>
        [field: GTXmlField( "CreoScope" )]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new( CreoModelKindExtensions.AllCreoModelKinds().Select( v => new CreoModelTypes( v ) ) );


        #region Clone/CopyFrom
        public override void CloneFrom( object instance )
        {
            // The cast throws InvalidCastException for any other type, so callers must pass an
            // instance of this task.
            ResetErrorStateTaskDM dm = (ResetErrorStateTaskDM) instance;

            base.CloneFrom( dm );
        }


        public override AbsTaskNodeDM Clone()
        {
            // The copy is built through CloneFrom, so all state copying stays in one place.
            ResetErrorStateTaskDM clone = new();

            clone.CloneFrom( this );

            return clone;
        }


        ResetErrorStateTaskDM IDeepCopyable<ResetErrorStateTaskDM>.Clone()
        {
            // The cast cannot fail because Clone always creates this type.
            return (ResetErrorStateTaskDM) Clone();
        }
        #endregion
        #region IEquatable
        public bool Equals( ResetErrorStateTaskDM? other )
        {
            if( other is null ) { return false; }
            if( ReferenceEquals( this, other ) ) { return true; }

            // Having no fields of its own, two tasks are equal exactly when the base comparison
            // says so.
            return base.Equals( other );
        }
        public override bool Equals( object? obj )
        {
            if( ReferenceEquals( this, obj ) ) { return true; }

            return obj is ResetErrorStateTaskDM other && Equals( other );
        }
        #endregion
        #region ToString
        public override string ToString()
        {
            return base.ToString() + " - Reset Error State";
        }
        #endregion
    }
}
