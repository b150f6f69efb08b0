using System.Windows;
using System.Windows.Controls;
using ModelProcessor.Tasks.ReportParameterTask;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteFeatureParameterTask
{
    public partial class DeleteFeatureParameterTaskView : UserControl
    {
        private void ParameterValueChanged(object sender, RoutedEventArgs e)
        {
            // Throws InvalidCastException if DataContext is not this view model.
            var parameters = ((DeleteFeatureParameterTaskVM)DataContext).Parameters;

            // Ensure there's always one empty row at the end
            if (parameters.Count == 0)
            {
                parameters.Add(new ParameterNameVM(new ParameterNameDM { Name = new RegexValue("") }));
                // A lone blank row already meets the one-empty-row rule, so the checks below are
                // skipped.
                return;
            }

            // If last row is non-empty, add a new blank row
            if (!string.IsNullOrEmpty(parameters[^1].Name.Value))
            {
                parameters.Add(new ParameterNameVM(new ParameterNameDM { Name = new RegexValue("") }));
            }

            // Remove trailing blank rows (keep only one)
            while (parameters.Count > 1 &&
                   string.IsNullOrEmpty(parameters[^2].Name.Value) &&
                   string.IsNullOrEmpty(parameters[^1].Name.Value))
            {
                // Only blanks at the end are trimmed, so ["a","",""] becomes ["a",""] while a
                // blank row between named rows stays.
                parameters.RemoveAt(parameters.Count - 1);
            }
        }

        private void ParameterValueTextChanged(object sender, TextChangedEventArgs e)
        {
            // Add new blank row when user starts typing in the last row
            var parameters = ((DeleteFeatureParameterTaskVM)DataContext).Parameters;

            // Relies on at least one row existing; this handler only adds rows and leaves trimming
            // to ParameterValueChanged.
            if (!string.IsNullOrEmpty(parameters[^1].Name.Value))
            {
                ((DeleteFeatureParameterTaskVM)DataContext).Parameters.Add(
                    new ParameterNameVM(new ParameterNameDM { Name = new RegexValue("") }));
            }
        }
    }
}
