/*
 * Binds the relations task settings view to its view model before the XAML is loaded.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.AddModelRelationsTask;

/// <summary>
/// Interaction logic for AddModelRelationsTask.xaml
/// </summary>
public partial class AddModelRelationsTaskView : UserControl
{
    public AddModelRelationsTaskView(AddModelRelationsTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
