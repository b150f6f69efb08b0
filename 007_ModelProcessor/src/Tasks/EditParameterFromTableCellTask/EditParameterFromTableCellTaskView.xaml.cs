/*
 * Code-behind for the table cell parameter view, which binds to the view model passed in by the
 * caller.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.EditParameterFromTableCellTask
{
    /// <summary>
    /// Interaction logic for EditParameterFromTableCellTaskView.xaml
    /// </summary>
    public partial class EditParameterFromTableCellTaskView : UserControl
    {
        public EditParameterFromTableCellTaskView(EditParameterFromTableCellTaskVM vm)
        {
            // The view model is set before the XAML loads, so its bindings pick it up as soon as
            // they are created.
            DataContext = vm;
            InitializeComponent();
        }
    }
}
