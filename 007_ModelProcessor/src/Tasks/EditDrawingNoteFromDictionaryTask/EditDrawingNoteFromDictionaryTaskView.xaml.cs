/*
 * Settings control for the drawing note task; its view model becomes DataContext before the markup
 * loads.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.EditDrawingNoteFromDictionaryTask
{
    public partial class EditDrawingNoteFromDictionaryTaskView : UserControl
    {
        public EditDrawingNoteFromDictionaryTaskView(EditDrawingNoteFromDictionaryTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
