/*
 * Code-behind for the parameter edit view, which binds to the view model supplied at construction.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.EditParameterTask
{
    /// <summary>
    /// Interaction logic for EditParameterTaskView.xaml
    /// </summary>
    public partial class EditParameterTaskView : UserControl
    {
        public EditParameterTaskView(EditParameterTaskVM viewModel)
        {
            // The DataContext comes before InitializeComponent, so bindings start out against this
            // view model.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
