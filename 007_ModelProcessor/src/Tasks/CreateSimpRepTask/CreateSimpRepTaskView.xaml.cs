using System.Windows.Controls;

namespace ModelProcessor.Tasks.CreateSimpRepTask;

/// <summary>
/// Interaction logic for CreateSimpRepTaskView.xaml
/// </summary>
public partial class CreateSimpRepTaskView : UserControl
{
    /// <summary>
    /// Constructor of the task view.
    /// </summary>
    /// <param name="viewModel">The viewmodel that should be initialized.</param>
    public CreateSimpRepTaskView(CreateSimpRepTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
