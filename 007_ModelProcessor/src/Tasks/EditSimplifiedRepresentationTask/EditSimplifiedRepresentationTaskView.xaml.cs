/*
 * Code-behind for the simplified representation edit view, which takes its view model from the
 * caller as its binding source.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.EditSimplifiedRepresentationTask
{
    /// <summary>
    /// Interaction logic for EditSimplifiedRepresentationTaskView.xaml
    /// </summary>
    public partial class EditSimplifiedRepresentationTaskView : UserControl
    {
        public EditSimplifiedRepresentationTaskView(EditSimplifiedRepresentationTaskVM viewModel)
        {
            // The view model is assigned first, so the bindings created by InitializeComponent
            // resolve against it right away.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
