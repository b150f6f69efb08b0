/*
 * Settings view whose constructor sets the view model as DataContext before loading its XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetUserVariableFromDictionaryTask;

public partial class SetUserVariableFromDictionaryTaskView : UserControl
{
	public SetUserVariableFromDictionaryTaskView(SetUserVariableFromDictionaryTaskVM viewModel) 
	{
		DataContext = viewModel;
		InitializeComponent();
	}
}
