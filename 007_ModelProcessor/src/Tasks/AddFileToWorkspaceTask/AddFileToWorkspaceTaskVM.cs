using CommunityToolkit.Mvvm.Input;
using ModelProcessor.Tasks.Attributes;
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
   private readonly AddFileToWorkspaceTaskDM mData;

   #region Constructors
   public AddFileToWorkspaceTaskVM( AddFileToWorkspaceTaskDM dm ) : base( dm )
   {
      mData = dm;
   }
   #endregion

   #region Properties
   /// <summary>
   /// The file added to the workspace.
   /// </summary>
   public string FileToAdd
   {
      get => mData.FileToAdd;
      set => SetDmProperty( val => mData.FileToAdd = val, FileToAdd, value );
   }

   /// <summary>
   /// The primary model the file is added under.
   /// </summary>
   public string PrimaryModel
   {
      get => mData.PrimaryModel;
      set => SetDmProperty( val => mData.PrimaryModel = val, PrimaryModel, value );
   }
   #endregion Properties
}
