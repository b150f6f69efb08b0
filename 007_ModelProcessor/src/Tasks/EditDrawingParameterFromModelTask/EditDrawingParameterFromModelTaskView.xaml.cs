/*
 * Settings control for the drawing parameter task: the constructor sets the view model as
 * DataContext, then loads the markup with InitializeComponent.
 */
using ModelProcessor.UI.Controls.DataGridPresets;
using System.Windows;
using System.Windows.Controls;
using MahApps = MahApps.Metro.Controls;

namespace ModelProcessor.Tasks.EditDrawingParameterFromModelTask
{
    public partial class EditDrawingParameterFromModelTaskView : UserControl
    {
        public EditDrawingParameterFromModelTaskView(EditDrawingParameterFromModelTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
