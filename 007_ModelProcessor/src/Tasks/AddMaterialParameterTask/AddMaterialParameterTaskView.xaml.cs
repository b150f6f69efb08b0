/*
 * Hosts the settings view for the material parameter task; each constructor sets the data context
 * before InitializeComponent, one for the task and one for a single parameter.
 */
using System.Windows.Controls;
using ModelProcessor.Tasks.AddParameterTask;

namespace ModelProcessor.Tasks.AddMaterialParameterTask;

public partial class AddMaterialParameterTaskView : UserControl
{
    public AddMaterialParameterTaskView(AddMaterialParameterTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }

    public AddMaterialParameterTaskView(ParameterVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
