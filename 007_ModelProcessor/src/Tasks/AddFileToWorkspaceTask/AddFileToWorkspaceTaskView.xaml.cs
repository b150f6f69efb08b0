using System.Windows;
using System.Windows.Controls;


namespace ModelProcessor.Tasks.AddFileToWorkspaceTask;

/// <summary>
/// View for <see cref="AddFileToWorkspaceTaskVM"/>
/// </summary>
public partial class AddFileToWorkspaceTaskView : UserControl
{
   /// <summary>
   /// Constructor
   /// </summary>
   /// <param name="viewModel">The viewmodel to bind to the view.</param>
   public AddFileToWorkspaceTaskView(AddFileToWorkspaceTaskVM viewModel)
   {
      // DataContext is set before InitializeComponent so bindings in the XAML find the view model.
      DataContext = viewModel;
      InitializeComponent();
   }
}
