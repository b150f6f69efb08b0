/*
 * A WPF user control that takes AllCombinedStatesVM and sets it as DataContext before
 * InitializeComponent builds the bindings.
 */
using ModelProcessor.CommonSource;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Interaction logic for AllCombinedStatesView.xaml
/// </summary>
public partial class AllCombinedStatesView : System.Windows.Controls.UserControl {
	public AllCombinedStatesView(AllCombinedStatesVM viewModel) {
		this.DataContext = viewModel;
		InitializeComponent();
	}
}
