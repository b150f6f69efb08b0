/*
 * Settings view for the add-note task.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.AddNoteTask;

/// <summary>
///     Interaction logic for AddNoteTaskView.xaml
/// </summary>
public partial class AddNoteTaskView : UserControl
{
    /// <summary>
    /// DataContext is set first so that bindings made during InitializeComponent find the view
    /// model.
    /// </summary>
    public AddNoteTaskView(AddNoteTaskVM viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
