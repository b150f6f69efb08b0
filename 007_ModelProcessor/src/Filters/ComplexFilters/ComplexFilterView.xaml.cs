/*
 * Code-behind for the complex filter view; it binds an AbsComplexFilterVM and forwards combo box
 * selection changes to that view model's ChangeFilterToCommand.
 */
using System;
using System.Windows.Controls;
using GTViewModelPalette;

namespace ModelProcessor.Filters.ComplexFilters
{
    /// <summary>
    /// Interaction logic for ComplexFilterView.xaml
    /// </summary>
    public partial class ComplexFilterView : UserControl
    {
        /// <summary>
        /// Passes null, so the designer gets a view with no DataContext.
        /// </summary>
        [Obsolete("Designer Only!")]
        public ComplexFilterView() : this(null)
        {
        }

        public ComplexFilterView(AbsComplexFilterVM model)
        {
            DataContext = model;
            InitializeComponent();
        }

        internal void FilterSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Does nothing unless the sender is a ComboBox and the DataContext is an
            // AbsComplexFilterVM; the selected wrapper is executed only when CanExecute allows it.
            if (sender is ComboBox comboBox && DataContext is AbsComplexFilterVM vm)
            {
                var selected = (ComboBoxFilterSelectorWrapper)comboBox.SelectedItem;
                if (vm.ChangeFilterToCommand.CanExecute(selected))
                    vm.ChangeFilterToCommand.Execute(selected);
            }
        }
    }
}
