/*
 * Holds the settings of a task that removes files from a workspace: a RegexValue File and the
 * scope of Creo model kinds, each stored under an XML field name. Unlike the body-only tasks, its
 * scope attribute admits header, body and footer. Clone creates an empty instance and fills it
 * through CloneFrom, which copies base state first and then File. Equals compares base state and
 * File, and ToString appends File to the base text.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using System.Collections.ObjectModel;
using System.Linq;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.RemoveFileFromWorkspaceTask
{
    [GTXmlType( "RemoveFileFromWorkspace" )]
    [TitleKey( "Tasks_RemoveFileFromWorkspaceTask_Title" )]
    [DescriptionKey( "Tasks_RemoveFileFromWorkspaceTask_Description" )]
    [TaskViewModel( typeof ( RemoveFileFromWorkspaceTaskVM ) )]
    [Categorized( CommonSource.Category.Windchill )]
    [TaskColor( TaskColor.Removing )]
    [TaskScope( Scope.Header , Scope.Body , Scope.Footer )]
    [HelpKey( "mp_Task_RemoveFileFromWorkspace" )]
    [Since( 2024 , 10 , 15 )]  // YYYY , M , D
    public sealed class RemoveFileFromWorkspaceTaskDM : AbsTaskDM , IDeepCopyable<RemoveFileFromWorkspaceTaskDM>
    {
        [field: GTXmlField( "File" )]
        public RegexValue File { get; set; } = new RegexValue();

        /// <summary>
        /// Starts with one entry for every kind AllCreoModelKinds returns, not just the solid ones.
        /// </summary>
        [field: GTXmlField( "CreoScope" )]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>(
        CreoModelKindExtensions.AllCreoModelKinds().Select( ( CreoModelKind v ) => new CreoModelTypes( v ) ) );


        public override void CloneFrom( object instance )
        {
            var other = (RemoveFileFromWorkspaceTaskDM)instance;

            base.CloneFrom( other );

            // Takes other.File.Clone() instead of the reference itself, so the copy does not hold
            // the same File object as the source.
            File = other.File.Clone();
        }

        public override AbsTaskNodeDM Clone()
        {
            RemoveFileFromWorkspaceTaskDM clone = new RemoveFileFromWorkspaceTaskDM();
            clone.CloneFrom( this );
            return clone;
        }

        RemoveFileFromWorkspaceTaskDM IDeepCopyable<RemoveFileFromWorkspaceTaskDM>.Clone()
        {
            return (RemoveFileFromWorkspaceTaskDM)Clone();
        }

        public bool Equals( RemoveFileFromWorkspaceTaskDM other )
        {
            if ( other is null )
            {
                return false;
            }

            if ( ReferenceEquals( this , other ) )
            {
                return true;
            }


            // Base state is compared first, and && skips the File comparison when the base state
            // already differs.
            var members =
                base.Equals( other ) &&
                File.Equals( other.File );
            return members;
        }

        public override bool Equals( object obj )
        {
            if ( ReferenceEquals( this , obj ) )
            {
                return true;
            }

            return obj is RemoveFileFromWorkspaceTaskDM msg && Equals( msg );
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Remove File from Workspace: {File}";
        }
    }
}
