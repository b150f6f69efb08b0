using System.Windows;

using CommunityToolkit.Mvvm.Input;

using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI;

using ModelProcessorControls.DataClasses;


namespace ModelProcessor.Tasks.ClearWorkspaceTask;
/// <summary>
///   The view model for a clear workspace task
/// </summary>
[SettingsView ( typeof ( EmptyUi<ClearWorkspaceTaskVM> )
)]
public sealed class ClearWorkspaceTaskVM : AbsTaskVM
{

    /// <summary>
    ///   Initializes a new instance of the <see cref="ClearWorkspaceTaskVM"/> class.
    ///   <para>Pass the corresponding DM to assign.</para>
    /// </summary>
    /// <param name="dm"> The data model to represent</param>
    public ClearWorkspaceTaskVM ( ClearWorkspaceTaskDM dm ) : base ( dm )
    {
    }
}
