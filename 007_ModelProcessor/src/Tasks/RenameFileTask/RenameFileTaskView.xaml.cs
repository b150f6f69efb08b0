/*
 * Code-behind for the file rename view. It sets the view model as DataContext before loading the
 * XAML, so bindings find it.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.RenameFileTask
{
    /// <summary>
    /// Interaction logic for RenameFileTaskView.xaml
    /// </summary>
    public partial class RenameFileTaskView : UserControl
    {
        public RenameFileTaskView(RenameFileTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
