/*
 * Code-behind for the model relations task view, which takes its view model from the caller and
 * uses it as the binding source.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.EditModelRelationsTask
{
    /// <summary>
    /// Interaction logic for EditModelRelationsTask.xaml
    /// </summary>
    public partial class EditModelRelationsTaskView : UserControl
    {
        public EditModelRelationsTaskView(EditModelRelationsTaskVM viewModel)
        {
            // The DataContext is assigned before InitializeComponent, so the bindings created
            // while the XAML loads see the view model from the start.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
