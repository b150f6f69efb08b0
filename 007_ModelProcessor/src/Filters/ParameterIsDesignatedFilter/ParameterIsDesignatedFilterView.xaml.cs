/*
 * Settings control that takes its ParameterIsDesignatedFilterVM as DataContext, assigned before
 * InitializeComponent builds the XAML-defined content.
 */
namespace ModelProcessor.Filters.ParameterIsDesignatedFilter
{
    using System.Windows.Controls;

    public partial class ParameterIsDesignatedFilterView : UserControl
    {
        public ParameterIsDesignatedFilterView(ParameterIsDesignatedFilterVM viewModel)
        {
            DataContext = viewModel;
            this.InitializeComponent();
        }
    }
}
