/*
 * Creates the settings control for the PDF export task. InitializeComponent runs first, and a null
 * view model then throws ArgumentNullException before DataContext is set.
 */
using ModelProcessor.Tasks.Attributes;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.ExportPDFTask
{
    /// <summary>
    /// Interaction logic for ExportPDFTaskView.xaml
    /// </summary>
    public partial class ExportPDFTaskView : UserControl
    {
        internal ExportPDFTaskView(ExportPDFTaskVM? vm)
        {
            InitializeComponent();
            this.DataContext = vm ?? throw new ArgumentNullException(nameof(vm), "Argument cannot be null.");
        }
    }
}
