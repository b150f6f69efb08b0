/*
 * Code-behind for the layer rename view. DataContext is set to the view model before
 * InitializeComponent, so XAML bindings resolve against it.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.RenameLayerTask
{
    /// <summary>
    /// Interaction logic for RenameLayerTaskView.xaml
    /// </summary>
    public partial class RenameLayerTaskView : UserControl
    {
        public RenameLayerTaskView(RenameLayerTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
