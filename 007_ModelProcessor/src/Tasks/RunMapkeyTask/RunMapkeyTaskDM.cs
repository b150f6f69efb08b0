/*
 * Defines a licence-gated task that runs a Creo mapkey. It stores the mapkey text and a
 * RunMapkeyFor choice that says what it runs for. Both values are persisted through field
 * attributes, and the task is available only with the Rework licence. CloneFrom copies these two
 * values and then the base state, Clone returns a fresh copy typed as this class, and Equals
 * compares the base state plus both values.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.License;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

using System.Collections.ObjectModel;
using System.Linq;


namespace ModelProcessor.Tasks.RunMapkeyTask
{
    [GTXmlType( "RunMapkey" )]
    [Categorized( Category.Environment )]
    [TaskColor( TaskColor.Environment )]
    [TaskViewModel( typeof( RunMapkeyTaskVM ) )]
    [TitleKey( "Tasks_RunMapkeyTask_Title" )]
    [DescriptionKey( "Tasks_RunMapkeyTask_Description" )]
    [TaskScope( Scope.Header, Scope.Body, Scope.Footer )]
    [HelpKey( "mp_Task_StartMapkey" )]
    [Since( 2024, 11, 13 )]
    [RequiredLicense( LicenseKind.Rework )]
    public sealed class RunMapkeyTaskDM : AbsTaskDM, IDeepCopyable<RunMapkeyTaskDM>, IEquatable<RunMapkeyTaskDM>
    {
        /// <summary>
        /// Defaults to all model kinds from AllCreoModelKinds.
        /// </summary>
        [field: GTXmlField( "CreoScope" )]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new( CreoModelKindExtensions.AllCreoModelKinds().Select( v => new CreoModelTypes( v ) ) );
        [field: GTXmlField( "Mapkey" )]
        public string Mapkey { get; set; } = "";
        /// <summary>
        /// Without an explicit initializer this holds the enum's zero value in a new task.
        /// </summary>
        [field: GTXmlField( "RunFor" )]
        public RunMapkeyFor RunFor { get; set; }


        #region Clone/CopyFrom
        public override void CloneFrom( object instance )
        {
            RunMapkeyTaskDM dm = (RunMapkeyTaskDM) instance;

            // Both values are copied before base.CloneFrom runs; the string and the enum value
            // need no deeper copy.
            Mapkey = ( (RunMapkeyTaskDM) instance ).Mapkey;
            RunFor = ( (RunMapkeyTaskDM) instance ).RunFor;

            base.CloneFrom( dm );
        }


        /// <summary>
        /// The return type is this class rather than AbsTaskNodeDM, so the interface Clone below
        /// can return it without a cast.
        /// </summary>
        public override RunMapkeyTaskDM Clone()
        {
            RunMapkeyTaskDM clone = new();

            clone.CloneFrom( this );

            return clone;
        }


        RunMapkeyTaskDM IDeepCopyable<RunMapkeyTaskDM>.Clone()
        {
            return Clone();
        }
        #endregion
        #region IEquatable
        public bool Equals( RunMapkeyTaskDM? other )
        {
            if( other is null ) { return false; }
            if( ReferenceEquals( this, other ) ) { return true; }

            // Mapkey is compared with ordinal, case-sensitive string equality, and RunFor by enum
            // value.
            return base.Equals( other )                     &&
                    Mapkey.Equals( other.Mapkey )           &&
                    RunFor == other.RunFor;
        }
        public override bool Equals( object? obj )
        {
            if( ReferenceEquals( this, obj ) ) { return true; }

            return obj is RunMapkeyTaskDM other && Equals( other );
        }
        #endregion IEquatable
        #region ToString
        public override string ToString()
        {
            // For example, "… - Run Mapkey for X: abc" if RunFor prints as X and Mapkey is "abc".
            return $"{base.ToString()} - Run Mapkey for {RunFor}: {Mapkey}";
        }
        #endregion ToString
    }
}
