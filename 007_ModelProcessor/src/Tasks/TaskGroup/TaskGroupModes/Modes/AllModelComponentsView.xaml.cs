/*
 * A WPF user control that receives AllModelComponentsVM and makes it the DataContext before
 * InitializeComponent runs.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Interaction logic for AllModelComponentsView.xaml
/// </summary>
public partial class AllModelComponentsView : System.Windows.Controls.UserControl {
	public AllModelComponentsView(AllModelComponentsVM viewModel) {
		this.DataContext = viewModel;
		InitializeComponent();
	}
}
