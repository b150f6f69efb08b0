using CommunityToolkit.Mvvm.Input;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.TempFileStore;
using ModelProcessor.ViewModels;
using ReportUtil.Requests;
using System.Windows;


namespace ModelProcessor.Tasks.AddFileToWorkspaceTask;

/// <summary>
/// A ViewModel for the <see cref="AddFileToWorkspaceTaskDM"/> and its view.
/// </summary>
[SettingsView( typeof( AddFileToWorkspaceTaskView ) )]
public sealed class AddFileToWorkspaceTaskVM : AbsTaskVM
{
   #region Constructors
   #endregion
}
