/*
 * A WPF user control built from AllModelDependenciesInSessionVM, which is set as DataContext
 * before InitializeComponent creates the bindings.
 */
using System.Windows;
using System.Windows.Controls;
using ModelProcessor.CommonSource;

namespace ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;

/// <summary>
/// Interaction logic for AllModelDependenciesInSessionView.xaml
/// </summary>
public partial class AllModelDependenciesInSessionView : System.Windows.Controls.UserControl {
	public AllModelDependenciesInSessionView(AllModelDependenciesInSessionVM viewModel) {
		this.DataContext = viewModel;
		InitializeComponent();
	}
}
