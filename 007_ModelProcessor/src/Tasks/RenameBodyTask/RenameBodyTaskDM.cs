/*
 * Holds the settings of a part task that renames bodies: a RegexValue giving the new name, on top
 * of the body filter kept by its base, with the scope defaulting to parts. CloneFrom copies base
 * state and then the new name. Equals requires both to match, and ToString appends the new name.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;
using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.RenameBodyTask
{
    [GTXmlType( "RenameBody" )]
    [TitleKey( "Tasks_RenameBodyTask_Title" )]
    [DescriptionKey( "Tasks_RenameBodyTask_Description" )]
    [TaskViewModel( typeof ( RenameBodyTaskVM ) )]
    [Categorized( CommonSource.Category.Body )]
    [TaskColor( TaskColor.Changing )]
    [TaskScope( Scope.Body )]
    [Since( 2026 , 3 , 20 )]  // YYYY , M , D
    [HelpKey( "mp_Task_RenameBody" )]
    public sealed class RenameBodyTaskDM : AbsTaskWithBodyFilterDM , IDeepCopyable<RenameBodyTaskDM>
    {
        [field: GTXmlField( "CreoScope" )]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>()
        {
            new CreoModelTypes( CreoModelKind.Part )
        };


        [field: GTXmlField( "NewBodyName" )]
        public RegexValue NewBodyName { get; set; } = new RegexValue();

        /// <summary>
        /// Returns RenameBodyTaskDM directly. As the public Clone it also meets
        /// IDeepCopyable&lt;RenameBodyTaskDM&gt;, so unlike the sibling tasks it needs no explicit
        /// implementation and no cast.
        /// </summary>
        public override RenameBodyTaskDM Clone()
        {
            RenameBodyTaskDM clone = new RenameBodyTaskDM();
            clone.CloneFrom( this );
            return clone;
        }

        public override void CloneFrom( object instance )
        {
            // Any other runtime type throws InvalidCastException here.
            var other = (RenameBodyTaskDM)instance;

            base.CloneFrom( other );

            this.NewBodyName = other.NewBodyName.Clone();
        }

        public bool Equals( RenameBodyTaskDM other )
        {
            if ( other is null )
                return false;

            if ( ReferenceEquals( this , other ) )
                return true;


            // && stops at the base comparison if that already fails.
            bool members =
                base.Equals( other ) &&
                this.NewBodyName.Equals( other.NewBodyName );
            return members;
        }

        public override bool Equals( object obj )
        {
            if ( ReferenceEquals( this , obj ) )
                return true;

            return obj is RenameBodyTaskDM msg && Equals( msg );
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Rename Body to: {NewBodyName}";
        }
    }
}
