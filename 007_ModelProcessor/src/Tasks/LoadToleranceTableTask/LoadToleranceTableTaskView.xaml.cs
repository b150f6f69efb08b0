/*
 * Code-behind for the tolerance task's settings view; the constructor sets the given view model as
 * DataContext before loading the XAML.
 */
using System.Windows.Controls;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.LoadToleranceTableTask;

/// <summary>
/// Interaction logic for LoadToleranceTableTaskView.xaml
/// </summary>

public partial class LoadToleranceTableTaskView : UserControl
{
    public LoadToleranceTableTaskView(LoadToleranceTableTaskVM viewModel)
    {
        this.DataContext = viewModel;
        InitializeComponent();
    }
}
