/*
 * Settings panel whose data context is the PDF417 view model supplied to its constructor.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.CreatePDF417BarcodeTask
{
    public partial class CreatePDF417BarcodeTaskView : UserControl
    {
        public CreatePDF417BarcodeTaskView(CreatePDF417BarcodeTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
