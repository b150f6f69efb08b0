/*
 * Hosts the drawing-model task's settings. The view model is set as DataContext before
 * InitializeComponent, so XAML bindings find it as they are created.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReplaceDrawingModelTask;

/// <summary>
/// Interaction logic for ReplaceDrawingModelTaskView.xaml
/// </summary>
public partial class ReplaceDrawingModelTaskView : UserControl
{
    public ReplaceDrawingModelTaskView(ReplaceDrawingModelTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
