/*
 * Code-behind for a WPF user control that shows the settings of the add-associative-parameter
 * task, bound to the view model passed into its constructor.
 */
using System.Windows;
using System.Windows.Controls;


namespace ModelProcessor.Tasks.AddAssociativeParameterToFlexibleDimensionTask
{
  /// <summary>
  /// Interaction logic for AddAssociativeParameterToFlexibleDimensionTaskView.xaml
  /// </summary>
  public partial class AddAssociativeParameterToFlexibleDimensionTaskView : UserControl
  {
    /*
     ********************************************************************************************
     * .CTOR
     ********************************************************************************************
     */


    /// <summary>
    /// Initilizes a <see cref="AddAssociativeParameterToFlexibleDimensionTaskView"/> instance.
    /// </summary>
    public AddAssociativeParameterToFlexibleDimensionTaskView(AddAssociativeParameterToFlexibleDimensionTaskVM viewModel)
    {
      // The view model becomes the data context, so the bindings the XAML declares resolve against
      // its forwarded properties.
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
