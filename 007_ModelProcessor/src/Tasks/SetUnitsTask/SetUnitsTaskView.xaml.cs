/*
 * Settings view whose constructor sets the view model as DataContext, then loads its XAML.
 */
using System.Windows.Controls;

namespace ModelProcessor.Tasks.SetUnitsTask
{
    public partial class SetUnitsTaskView : UserControl
    {
        public SetUnitsTaskView(SetUnitsTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
