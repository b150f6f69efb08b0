using System;
using System.Windows.Controls;
using ModelProcessor.Tasks.ReplaceViewModelDisplay;

namespace ModelProcessor.Tasks.ModelViews.ReplaceViewModelDisplay
{
  /// <summary>
  /// Interaction logic for ReplaceViewModelDisplayTaskView.xaml
  /// </summary>
  public partial class ReplaceViewModelDisplayTaskView : UserControl
  {
    /// <summary>
    /// Initializes an instance of this view
    /// </summary>
    /// <param name="viewModel">The task view model</param>
    public ReplaceViewModelDisplayTaskView(ReplaceViewModelDisplayTaskVM viewModel)
    {
      InitializeComponent();
      // Here InitializeComponent runs first, so bindings see no data context until this line; a
      // null view model throws instead of leaving the view unbound.
      DataContext = viewModel ?? throw new ArgumentNullException(nameof(viewModel), "Argument cannot be null");
    }
  }
}
