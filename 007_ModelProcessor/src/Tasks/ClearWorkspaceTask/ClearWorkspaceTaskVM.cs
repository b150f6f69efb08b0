using System.Windows;

using CommunityToolkit.Mvvm.Input;

using CyraRel.Attributes;

using ModelProcessor.Community;
using ModelProcessor.CommonSource;
using ModelProcessor.ExpressionEvaluation.Attributes;
using ModelProcessor.ExpressionEvaluation.Data;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI;
using ModelProcessor.UI.Controls.Checklist;

using ModelProcessorControls.Controls.Synchronization;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.ReplacementRows;

using static ModelProcessor.Community.ImprovedList;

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
