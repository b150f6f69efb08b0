/*
 * Keeps the rename grid ending in one blank row for new entries. Editing text appends a blank row
 * once the last row has a name or new name. Losing focus does the same, or trims surplus trailing
 * blank rows when the last row is blank. Both handlers work on the RenameOps list of the view
 * model the constructor sets as DataContext.
 */
using ModelProcessor.Tasks.RenameParameterTask;
using System.Windows;
using System.Windows.Controls;

namespace ModelProcessor.Tasks.RenameFeatureParameterTask
{
    /// <summary>
    /// Interaction logic for RenameFeatureParameterTaskView.xaml
    /// </summary>
    public partial class RenameFeatureParameterTaskView : UserControl
    {
        public RenameFeatureParameterTaskView(RenameFeatureParameterTaskVM viewModel)

        {
            // The handlers cast DataContext back to this view model type; if it holds anything
            // else, they do nothing.
            this.DataContext = viewModel;
            InitializeComponent();
        }
        private void DataGridRegexTextBoxColumn_OnLostFocus(object sender, RoutedEventArgs e)
        {
            RenameFeatureParameterTaskVM vm = this.DataContext as RenameFeatureParameterTaskVM;
            if (vm != null)
            {
                // An empty list gets one blank row so there is always a row to type into.
                if (vm.RenameOps.Count == 0)
                {
                    vm.RenameOps.Add(new ParameterRenameOpVM(new ParameterRenameOpDM()));
                }
                else if ((!string.IsNullOrEmpty(vm.RenameOps[vm.RenameOps.Count - 1].Name.ValueNoChange)
                    || !string.IsNullOrEmpty(vm.RenameOps[vm.RenameOps.Count - 1].NewName)))
                {
                    vm.RenameOps.Add(new ParameterRenameOpVM(new ParameterRenameOpDM()));
                }
                else while (vm.RenameOps.Count > 1
                            && string.IsNullOrEmpty(vm.RenameOps[vm.RenameOps.Count - 2].Name.ValueNoChange)
                            && string.IsNullOrEmpty(vm.RenameOps[vm.RenameOps.Count - 2].NewName)
                            && string.IsNullOrEmpty(vm.RenameOps[vm.RenameOps.Count - 1].Name.ValueNoChange)
                            && string.IsNullOrEmpty(vm.RenameOps[vm.RenameOps.Count - 1].NewName))
                {
                    // The loop drops the last row while it and the row before it are both blank,
                    // so [A, blank, blank] becomes [A, blank].
                    vm.RenameOps.RemoveAt(vm.RenameOps.Count - 1);
                }
            }

        }

        private void DataGridRegexTextBoxColumn_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            RenameFeatureParameterTaskVM vm = this.DataContext as RenameFeatureParameterTaskVM;
            if (vm != null)
            {
                // A row counts as blank only when both Name.ValueNoChange and NewName are null or
                // empty.
                if (!(string.IsNullOrEmpty(vm.RenameOps[vm.RenameOps.Count - 1].Name.ValueNoChange)
                  && string.IsNullOrEmpty(vm.RenameOps[vm.RenameOps.Count - 1].NewName)))
                {
                    vm.RenameOps.Add(new ParameterRenameOpVM(new ParameterRenameOpDM()));

                }
            }
        }
    }
}
