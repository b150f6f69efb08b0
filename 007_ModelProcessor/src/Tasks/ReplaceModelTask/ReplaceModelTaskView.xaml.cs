/*
 * Hosts the model task's settings, setting the view model as DataContext before
 * InitializeComponent so XAML bindings find it.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReplaceModelTask;

/// <summary>
/// Interaction logic for ReplaceModelTaskView.xaml
/// </summary>
public partial class ReplaceModelTaskView : UserControl
{
    public ReplaceModelTaskView(ReplaceModelTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
