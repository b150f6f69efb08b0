/*
 * Settings control for the default combined view task: the constructor sets the given view model
 * as DataContext, then loads the markup through InitializeComponent.
 */
using GTViewModelPalette;
using ModelProcessor.UI.Controls;
using System.Windows;
using System.Windows.Controls;
using MahApps = MahApps.Metro.Controls;

namespace ModelProcessor.Tasks.EditDefaultCombinedViewTask
{
    public partial class EditDefaultCombinedViewTaskView : UserControl
    {
        public EditDefaultCombinedViewTaskView(EditDefaultCombinedViewTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
