/*
 * Settings view and view model for a parameter filter: the view binds to the view model, whose
 * Operator and Epsilon properties read and write straight through to the data model.
 */
using ModelProcessor.Filters;
using System.Windows;
using System.Windows.Controls;


namespace ModelProcessor.FeatureFilters.ParameterFeatureFilter
{
    /// <summary>
    /// Interaction logic for ParameterFeatureFilterView.xaml
    /// </summary>
    public partial class ParameterFeatureFilterView : UserControl
    {
        public ParameterFeatureFilterView(ParameterFeatureFilterVM viewModel)
        {
            this.DataContext = viewModel;
            InitializeComponent();
        }
    }

    [FeatureFilterSettingsView(typeof(ParameterFeatureFilterView))]
    public sealed class ParameterFeatureFilterVM : AbsFilterWithKeyValuePairVM
    {
        /// <summary>
        /// Kept with its specific type so DataModel can return the parameter model that holds
        /// Operator and Epsilon.
        /// </summary>
        private readonly ParameterFeatureFilterDM _dataModel;

        internal ParameterFeatureFilterVM(ParameterFeatureFilterDM dataModel)
          : base(dataModel)
        {
            this._dataModel = dataModel;
        }

        public override ParameterFeatureFilterDM DataModel => _dataModel;

        public CommonSource.Operator Operator
        {
            get => DataModel.Operator;
            // Hands SetDmProperty a setter, the current value and the new one; no copy of the
            // value is held here.
            set => SetDmProperty(val => DataModel.Operator = val, DataModel.Operator, value);
        }

        public string Epsilon
        {
            get => DataModel.Epsilon;
            set => SetDmProperty(val => DataModel.Epsilon = val, DataModel.Epsilon, value);
        }
    }
}
