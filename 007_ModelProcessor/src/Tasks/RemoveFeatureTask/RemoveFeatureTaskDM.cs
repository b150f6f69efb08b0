/*
 * Describes a task that removes features, as a data model with no settings of its own beyond what
 * its feature-filter base holds. The class attributes tie it to its XML name, view model, title,
 * description and help keys, category, colour and body scope. Copying goes from Clone into
 * CloneFrom, which only passes on to the base. Equality likewise reduces to the base comparison
 * once the null and reference checks pass.
 */
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.RemoveFeatureTask
{
    [GTXmlType( "RemoveFeature" )]
    [TitleKey( "Tasks_RemoveFeatureTask_Title" )]
    [DescriptionKey( "Tasks_RemoveFeatureTask_Description" )]
    [TaskViewModel( typeof ( RemoveFeatureTaskVM ) )]
    [Categorized( CommonSource.Category.Model )]
    [TaskColor( TaskColor.Removing )]
    [TaskScope( Scope.Body )]
    [Since( 2024 , 8 , 30 )]  // YYYY , M , D
    [HelpKey( "mp_Task_RemoveFeature" )]
    public sealed class RemoveFeatureTaskDM : AbsTaskWithFeatureFilterDM, IDeepCopyable<RemoveFeatureTaskDM>
    {
        /// <summary>
        /// Defaults to one entry for each kind that AllSolidCreoModelKinds yields. The field:
        /// target puts the XML name on the property's backing field.
        /// </summary>
        [field: GTXmlField( "CreoScope" )]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>(
            CreoModelKindExtensions.AllSolidCreoModelKinds().Select( v => new CreoModelTypes( v ) ) );

        public override void CloneFrom( object instance )
        {
            // Throws InvalidCastException for any other runtime type, so only another
            // RemoveFeatureTaskDM can be copied from.
            var other = (RemoveFeatureTaskDM)instance;

            base.CloneFrom( other );
        }

        public override AbsTaskNodeDM Clone()
        {
            RemoveFeatureTaskDM clone = new RemoveFeatureTaskDM();
            clone.CloneFrom( this );

            return clone;
        }

        RemoveFeatureTaskDM IDeepCopyable<RemoveFeatureTaskDM>.Clone()
        {
            // This cast cannot fail, because Clone always builds a RemoveFeatureTaskDM.
            return (RemoveFeatureTaskDM)Clone();
        }

        public bool Equals( RemoveFeatureTaskDM other )
        {
            if ( other is null )
                return false;

            if ( ReferenceEquals( this , other ) )
                return true;


            bool members =
                base.Equals( other );
            return members;
        }

        public override bool Equals( object obj )
        {
            if ( ReferenceEquals( this , obj ) )
                return true;

            // A null obj fails the type pattern and yields false.
            return obj is RemoveFeatureTaskDM msg && Equals( msg );
        }

        public override string ToString()
        {
            return base.ToString() + " - Remove Feature";
        }
    }
}
