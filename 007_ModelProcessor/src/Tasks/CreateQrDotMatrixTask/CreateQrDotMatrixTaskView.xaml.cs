/*
 * Settings view for the QR dot matrix task, bound to the view model it receives.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.CreateQrDotMatrixTask;
/// <summary>
///     Interaktionslogik für CreateQrDotMatrixTaskView.xaml
/// </summary>
public partial class CreateQrDotMatrixTaskView : UserControl
{
	public CreateQrDotMatrixTaskView(CreateQrDotMatrixTaskVM viewModel)
	{
		this.DataContext = viewModel;
		InitializeComponent();
	}
}
