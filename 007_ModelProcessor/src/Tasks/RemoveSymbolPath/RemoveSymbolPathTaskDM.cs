/*
 * Holds the settings of a drawing task that removes a symbol path: a RegexValue stored under the
 * XML name PathFilter, and a scope that defaults to drawings. Clone makes an empty instance and
 * fills it through CloneFrom, which copies the base state and then the filter. Equals needs both
 * the base state and the filter to match.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.RemoveSymbolPath
{
    [GTXmlType( "RemoveSymbolPath" )]
    [TitleKey( "Tasks_RemoveSymbolPathTask_Title" )]
    [DescriptionKey( "Tasks_RemoveSymbolPathTask_Description" )]
    [TaskViewModel( typeof ( RemoveSymbolPathTaskVM ) )]
    [Categorized( CommonSource.Category.DrawingSymbols )]
    [TaskColor( TaskColor.Removing )]
    [TaskScope( Scope.Body )]
    [Since( 2026 , 5 , 18 )]  // YYYY , M , D
    public sealed class RemoveSymbolPathTaskDM : AbsTaskDM , IDeepCopyable<RemoveSymbolPathTaskDM>
    {
        [field: GTXmlField( "CreoScope" )]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>()
        {
            new CreoModelTypes( CreoModelKind.Drawing )
        };


        [field: GTXmlField( "PathFilter" )]
        public RegexValue Value { get; set; } = new RegexValue();

        public override void CloneFrom( object instance )
        {
            // Throws InvalidCastException for any other runtime type.
            var other = (RemoveSymbolPathTaskDM)instance;

            base.CloneFrom( other );

            Value = other.Value.Clone();
        }

        public override AbsTaskNodeDM Clone()
        {
            var clone = new RemoveSymbolPathTaskDM();
            clone.CloneFrom( this );
            return clone;
        }

        RemoveSymbolPathTaskDM IDeepCopyable<RemoveSymbolPathTaskDM>.Clone()
        {
            // The cast always succeeds, since Clone builds a RemoveSymbolPathTaskDM.
            return (RemoveSymbolPathTaskDM)Clone();
        }

        public bool Equals( RemoveSymbolPathTaskDM other )
        {
            if ( other is null )
                return false;

            if ( ReferenceEquals( this , other ) )
                return true;


            bool members =
                base.Equals( other ) &&
                Value.Equals( other.Value );
            return members;
        }

        public override bool Equals( object obj )
        {
            if ( ReferenceEquals( this , obj ) )
                return true;

            return obj is RemoveSymbolPathTaskDM msg && Equals( msg );
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Remove Symbol path : {Value})";
        }
    }
}
