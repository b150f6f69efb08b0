/*
 * Settings view for the drawing-format task; the view model becomes DataContext before
 * InitializeComponent runs.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ShowDrawingFormatTask
{
	/// <summary>
	/// Interaction logic for ShowDrawingFormatTaskView.xaml
	/// </summary>
	public partial class ShowDrawingFormatTaskView : UserControl
	{
		public ShowDrawingFormatTaskView(ShowDrawingFormatTaskVM vm)
		{
			DataContext = vm;

			InitializeComponent();
		}
	}
}
