/*
 * Hosts the format task's settings. The view model becomes DataContext before InitializeComponent,
 * so bindings created while the XAML loads resolve against it.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ReplaceFormatTask;

/// <summary>
/// Interaction logic for ReplaceFormatTaskView.xaml
/// </summary>
public partial class ReplaceFormatTaskView : UserControl
{
    public ReplaceFormatTaskView(ReplaceFormatTaskVM vm)
    {
        DataContext = vm;
        InitializeComponent();
    }

    private void TripleRegexDataGrid_Loaded(object sender, RoutedEventArgs e)
    {
    }
}
