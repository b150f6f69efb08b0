/*
 * Code-behind for the rename-feature settings view. The view model is set as DataContext before
 * InitializeComponent, so XAML bindings resolve against it from the start.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.RenameFeatureTask
{
    /// <summary>
    /// Interaction logic for RenameFeatureTaskView.xaml
    /// </summary>
    public partial class RenameFeatureTaskView : UserControl
    {
        public RenameFeatureTaskView(RenameFeatureTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
