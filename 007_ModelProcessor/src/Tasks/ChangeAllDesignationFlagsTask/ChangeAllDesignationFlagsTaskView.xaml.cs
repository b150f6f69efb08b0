using System.Windows.Controls;

namespace ModelProcessor.Tasks.ChangeAllDesignationFlagsTask;

/// <summary>
/// Interaction logic for ChangeAllDesignationFlagsTaskView.xaml
/// </summary>
public partial class ChangeAllDesignationFlagsTaskView : UserControl
{
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="viewModel"></param>
    public ChangeAllDesignationFlagsTaskView(ChangeAllDesignationFlagsTaskVM viewModel)
    {
        // DataContext is set before InitializeComponent so bindings resolve at load.
        DataContext = viewModel;
        InitializeComponent();
    }
}
