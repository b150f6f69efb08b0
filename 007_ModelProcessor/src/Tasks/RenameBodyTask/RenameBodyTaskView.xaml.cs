/*
 * Code-behind for the body-rename settings view. The view model it gets becomes DataContext before
 * the XAML is loaded.
 */
using ModelProcessor.Tasks.RenameFeatureTask;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.RenameBodyTask
{
    /// <summary>
    /// Interaction logic for RenameBodyTaskView.xaml
    /// </summary>
    public partial class RenameBodyTaskView : UserControl
    {
        public RenameBodyTaskView( RenameBodyTaskVM vm )
        {
            this.DataContext = vm;
            InitializeComponent();
        }
    }
}
