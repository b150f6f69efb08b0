/*
 * Describes a drawing task that removes unused drawing models. It has no settings of its own
 * beyond its scope, which defaults to the Drawing kind. Its attributes link the XML name, view
 * model, title, description and help keys, category, colour and body scope. Cloning creates a new
 * instance and copies base state through CloneFrom. After the null and reference checks, equality
 * is just the base comparison, so two instances with equal base state are equal.
 */
using CyraRel.Attributes;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using System.Collections.ObjectModel;
using GTViewModelPalette;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.RemoveUnusedDrawingModelsTask
{
    [GTXmlType( "RemoveUnusedDrawingModels" )]
    [TitleKey( "Tasks_RemoveUnusedDrawingModelsTask_Title" )]
    [DescriptionKey( "Tasks_RemoveUnusedDrawingModelsTask_Description" )]
    [TaskViewModel( typeof ( RemoveUnusedDrawingModelsTaskVM ) )]
    [Categorized( CommonSource.Category.Drawing )]
    [TaskColor( TaskColor.Removing )]
    [TaskScope( Scope.Body )]
    [Since( 2025 , 6 , 11 )]  // YYYY , M , D
    [HelpKey( "mp_Task_RemoveUnusedDrawModels" )]
    public sealed class RemoveUnusedDrawingModelsTaskDM : AbsTaskDM , IDeepCopyable<RemoveUnusedDrawingModelsTaskDM>
    {
        [field: GTXmlField( "CreoScope" )]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>()
        {
            new CreoModelTypes( CreoModelKind.Drawing )
        };

        public override void CloneFrom( object instance )
        {
            // The cast throws for any other type, even though no fields of this class are copied.
            var other = (RemoveUnusedDrawingModelsTaskDM)instance;

            base.CloneFrom( other );
        }

        public override AbsTaskNodeDM Clone()
        {
            RemoveUnusedDrawingModelsTaskDM clone = new RemoveUnusedDrawingModelsTaskDM();
            clone.CloneFrom( this );
            return clone;
        }

        RemoveUnusedDrawingModelsTaskDM IDeepCopyable<RemoveUnusedDrawingModelsTaskDM>.Clone()
        {
            // Always succeeds, because Clone constructs this type.
            return (RemoveUnusedDrawingModelsTaskDM)Clone();
        }

        public bool Equals( RemoveUnusedDrawingModelsTaskDM other )
        {
            if ( other is null )
                return false;

            if ( ReferenceEquals( this , other ) )
                return true;

            bool members = base.Equals( other );
            return members;
        }

        public override bool Equals( object obj )
        {
            if ( ReferenceEquals( this , obj ) )
                return true;

            // Null or another task type gives false here.
            return obj is RemoveUnusedDrawingModelsTaskDM msg && Equals( msg );
        }

        public override string ToString()
        {
            return base.ToString() + " - Remove Unused Drawing Models";
        }
    }
}
