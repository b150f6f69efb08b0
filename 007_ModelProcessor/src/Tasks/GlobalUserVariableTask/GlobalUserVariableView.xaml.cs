/*
 * Sets the view model as DataContext before InitializeComponent loads the markup.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.GlobalUserVariableTask;

public partial class GlobalUserVariableView : UserControl
{
    public GlobalUserVariableView(GlobalUserVariableVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
