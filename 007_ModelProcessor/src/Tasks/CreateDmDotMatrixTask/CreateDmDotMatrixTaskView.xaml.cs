/*
 * Settings panel that binds to the DM dot-matrix view model given to its constructor.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.CreateDmDotMatrixTask;

public partial class CreateDmDotMatrixTaskView : UserControl
{
    public CreateDmDotMatrixTaskView(CreateDmDotMatrixTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
