/*
 * A WPF user control whose constructor does nothing but load its markup-defined layout.
 */
namespace ModelProcessor.Tasks.ReportDefinitionTask.FileFormats
{
    /// <summary>
    /// Interaction logic for CSVFileFormatView.xaml
    /// </summary>
    public partial class CSVFileFormatView:System.Windows.Controls.UserControl
    {
        public CSVFileFormatView()
        {
            // Builds the controls declared in the paired XAML; without this call the control shows
            // nothing.
            this.InitializeComponent();
        }
    }
}
