using System.Windows.Controls;

namespace ModelProcessor.Tasks.SuppressFeatureTask;

/// <summary>
/// Interaction logic for SuppressFeatureTaskView.xaml
/// v12.1.1
/// </summary>
public partial class SuppressFeatureTaskView : UserControl
{
  /// <summary>
  /// Constructor.
  /// v12.1.1
  /// </summary>
  /// <param name="viewModel" />
  public SuppressFeatureTaskView (SuppressFeatureTaskVM viewModel)
  {
    // DataContext is set before InitializeComponent so bindings made while loading the XAML
    // already see the view model.
    DataContext = viewModel;
    InitializeComponent ();
  }
}
