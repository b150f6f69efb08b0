/*
 * Hosts the material task's settings, assigning the view model as DataContext before
 * InitializeComponent so bindings resolve on load.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReplaceMaterialTask;

/// <summary>
/// Interaction logic for ReplaceMaterialTaskView.xaml
/// </summary>
public partial class ReplaceMaterialTaskView : UserControl
{
    public ReplaceMaterialTaskView(ReplaceMaterialTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
