using System.Windows;
using System.Windows.Controls;


namespace ModelProcessor.Tasks.AddCombinedViewTask
{
  /// <summary>
  /// Interaction logic for AddCombinedViewTaskView.xaml
  /// </summary>
  public partial class AddCombinedViewTaskView : UserControl
  {
    /*
     ********************************************************************************************
     * .CTOR
     ********************************************************************************************
     */


    /// <summary>
    /// Initilizes a <see cref="AddCombinedViewTaskView"/> instance.
    /// </summary>
    public AddCombinedViewTaskView(AddCombinedViewTaskVM viewModel)
    {
      // The view model is assigned before InitializeComponent so bindings created while the XAML
      // loads resolve against it from the start.
      DataContext = viewModel;

      InitializeComponent();
    }
  }
}
