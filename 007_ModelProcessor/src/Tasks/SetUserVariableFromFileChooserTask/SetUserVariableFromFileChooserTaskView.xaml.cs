/*
 * Settings view whose constructor sets the view model as DataContext before loading its XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetUserVariableFromFileChooserTask;

public partial class SetUserVariableFromFileChooserTaskView : UserControl
{
	public SetUserVariableFromFileChooserTaskView(SetUserVariableFromFileChooserTaskVM viewModel) 
	{
		DataContext = viewModel;
		InitializeComponent();
	}
}
