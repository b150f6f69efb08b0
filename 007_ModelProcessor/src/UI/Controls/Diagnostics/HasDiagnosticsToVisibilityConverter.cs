/*
 * Turns a task tree item's diagnostics, or a bare diagnostics collection, into a visibility that
 * shows the bound element only when at least one diagnostic exists, so empty lists stay hidden.
 */
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.Tasks;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ModelProcessor.UI.Controls.Diagnostics
{
    [ValueConversion(typeof(ObservableCollection<AbsDiagnostics>), typeof(Visibility))]
    [ValueConversion(typeof(TreeViewItemVM), typeof(Visibility))]
    public class HasDiagnosticsToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An item whose Diagnostics is null falls to the else branch, where the cast below
            // fails and it ends up Collapsed.
            if (value is TreeViewItemVM itemVM && itemVM.Diagnostics != null)
            {
                if (itemVM.Diagnostics.Count == 0)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
            else
            {
                var diagnostic = value as ObservableCollection<AbsDiagnostics>;

                if (diagnostic != null)
                {
                    if (diagnostic.Count == 0) return Visibility.Collapsed;

                    return Visibility.Visible;
                }
            }

            // Reached for null input, any other value type, or an item without a diagnostics
            // collection.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
