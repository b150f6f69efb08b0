/*
 * Settings control for the QR code task, bound to the view model it receives.
 */
namespace ModelProcessor.Tasks.SetQRCodeTask;

using System.Windows.Controls;

public partial class SetQRCodeTaskView : UserControl
{
    public SetQRCodeTaskView(SetQRCodeTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
