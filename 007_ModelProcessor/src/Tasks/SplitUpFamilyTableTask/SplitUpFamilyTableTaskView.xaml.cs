/*
 * Settings control that takes its view model as DataContext before InitializeComponent builds the
 * bindings.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SplitUpFamilyTableTask;

public partial class SplitUpFamilyTableTaskView : UserControl
{
    public SplitUpFamilyTableTaskView(SplitUpFamilyTableTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
