/*
 * Settings control bound to a ParameterTypeFilterVM, assigned as DataContext before the XAML
 * content is initialized.
 */
namespace ModelProcessor.Filters.ParameterTypeFilter
{
    using System.Windows.Controls;

    public partial class ParameterTypeFilterView : UserControl
    {
        public ParameterTypeFilterView(ParameterTypeFilterVM viewModel)
        {
            DataContext = viewModel;
            this.InitializeComponent();
        }
    }
}
