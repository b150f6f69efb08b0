/*
 * Binds the material task settings view to its view model before the XAML is loaded.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.AddMaterialTask;

/// <summary>
/// Interaction logic for AddMaterialTaskView.xaml
/// </summary>
public partial class AddMaterialTaskView : UserControl
{
    public AddMaterialTaskView(AddMaterialTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
