/*
 * A WPF user control that receives AllInstancesVM and makes it the DataContext before
 * InitializeComponent runs.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Interaction logic for AllInstancesView.xaml
/// </summary>
public partial class AllInstancesView : System.Windows.Controls.UserControl {
	public AllInstancesView(AllInstancesVM viewModel) {
		this.DataContext = viewModel;
		InitializeComponent();
	}
}
