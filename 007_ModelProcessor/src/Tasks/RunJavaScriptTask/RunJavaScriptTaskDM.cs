/*
 * Defines a task that stores a JavaScript snippet and the name of a user variable to receive the
 * script's return value. Both strings are persisted through field attributes, and the task can run
 * in header, body and footer scopes. CloneFrom copies the base state first and then the two
 * strings, Clone builds a new instance through it, and Equals compares the base state plus both
 * strings.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

using System.Collections.ObjectModel;
using System.Linq;


namespace ModelProcessor.Tasks.RunJavaScriptTask
{
    [GTXmlType( "RunJavaScript" )]
    [Categorized( Category.Environment )]
    [TaskColor( TaskColor.Environment )]
    [TaskViewModel( typeof( RunJavaScriptTaskVM ) )]
    [TitleKey( "Tasks_RunJavaScriptTask_Title" )]
    [DescriptionKey( "Tasks_RunJavaScriptTask_Description" )]
    [TaskScope( Scope.Header, Scope.Body, Scope.Footer )]
    [Since( 2025, 4, 3 )]
    [HelpKey( "mp_Task_RunJavaScript" )]
    public sealed class RunJavaScriptTaskDM : AbsTaskDM, IDeepCopyable<RunJavaScriptTaskDM>, IEquatable<RunJavaScriptTaskDM>
    {
        /// <summary>
        /// Defaults to every model kind from AllCreoModelKinds, so the task applies to all kinds
        /// until narrowed.
        /// </summary>
        [field: GTXmlField( "CreoScope" )]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new( CreoModelKindExtensions.AllCreoModelKinds().Select( v => new CreoModelTypes( v ) ) );
        /// <summary>
        /// The user variable that ToString describes as receiving the script's return value; starts
        /// as an empty string.
        /// </summary>
        [field: GTXmlField( "Name" )]
        public string Name { get; set; } = "";
        /// <summary>
        /// The XML element is named "JavaScript" even though the property is Script, so renaming
        /// either side breaks reading saved files.
        /// </summary>
        [field: GTXmlField( "JavaScript" )]
        public string Script { get; set; } = "";


        #region Clone/CopyFrom
        public override void CloneFrom( object instance )
        {
            RunJavaScriptTaskDM dm = (RunJavaScriptTaskDM) instance;

            base.CloneFrom( dm );

            // Strings are immutable, so sharing the references with the source is enough for a
            // deep copy.
            Name = dm.Name;
            Script = dm.Script;
        }


        public override AbsTaskNodeDM Clone()
        {
            RunJavaScriptTaskDM clone = new();

            clone.CloneFrom( this );

            return clone;
        }


        RunJavaScriptTaskDM IDeepCopyable<RunJavaScriptTaskDM>.Clone()
        {
            return (RunJavaScriptTaskDM) Clone();
        }
        #endregion
        #region IEquatable
        public bool Equals( RunJavaScriptTaskDM? other )
        {
            if( other is null ) { return false; }
            if( ReferenceEquals( this, other ) ) { return true; }

            // string.Equals is ordinal and case-sensitive, so scripts that differ only in letter
            // case count as different tasks.
            return base.Equals( other )         &&
                   Name.Equals( other.Name )    &&
                   Script.Equals( other.Script );
        }
        public override bool Equals( object? obj )
        {
            if( ReferenceEquals( this, obj ) ) { return true; }

            return obj is RunJavaScriptTaskDM other && Equals( other );
        }
        #endregion
        #region ToString
        public override string ToString()
        {
            // The whole script is embedded, followed by a newline, so long scripts produce
            // multi-line text.
            return $"{base.ToString()} - Run JavaScript: {Script}\nand set User Variable {Name} to Return Value";
        }
        #endregion
    }
}
