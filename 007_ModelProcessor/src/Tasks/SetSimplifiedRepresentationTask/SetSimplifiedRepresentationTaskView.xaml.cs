/*
 * Creates the view for the SetSimplifiedRepresentation task and uses the supplied view model as
 * its data context.
 */
using System.Windows;

namespace ModelProcessor.Tasks.SetSimplifiedRepresentationTask;

/// <summary>
/// Interaction logic for SetSimplifiedRepresentationTaskView.xaml
/// </summary>
public partial class SetSimplifiedRepresentationTaskView
{
    public SetSimplifiedRepresentationTaskView(SetSimplifiedRepresentationTaskVM viewModel)
    {
        // Set before InitializeComponent so bindings resolve immediately.
        DataContext = viewModel;
        InitializeComponent();
    }
}
