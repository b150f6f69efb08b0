/*
 * Code-behind for the symbol-path settings view, which sets the given view model as DataContext
 * before loading the XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.RemoveSymbolPathTask
{
    /// <summary>
    /// Interaction logic for RemoveSymbolPathTaskView.xaml
    /// </summary>
    public partial class RemoveSymbolPathTaskView : UserControl
    {
        public RemoveSymbolPathTaskView( RemoveSymbolPath.RemoveSymbolPathTaskVM viewModel )
        {
            this.DataContext = viewModel;
            InitializeComponent();
        }
    }
}
