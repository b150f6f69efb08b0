/*
 * Turns a diagnostics list, or a tree item carrying one, into the number of entries at one chosen
 * severity, as text for display. The derived converter reuses that count to decide whether an
 * indicator is shown. Both are one-way, and converting back throws NotSupportedException.
 */
using ModelProcessor.CommonSource.Diagnostics;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Data;

namespace ModelProcessor.UI.Controls.Diagnostics
{
    [ValueConversion(typeof(ObservableCollection<AbsDiagnostics>), typeof(string))]
    [ValueConversion(typeof(ModelProcessor.Tasks.TreeViewItemVM), typeof(string))]
    public class DiagnosticsNumberConverter :  IValueConverter
    {
        /// <summary>
        /// Severity counted by Convert. It is set per converter instance, so each level shown needs
        /// its own instance.
        /// </summary>
        public DiagnosticsKind Level { get; set; }
        /// <summary>
        /// Example: three entries at Error, Warning and Error, with Level set to Error, give "2". A
        /// tree item whose Diagnostics is null gives "0", and so do null input and any other type.
        /// </summary>
        public virtual object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ObservableCollection<AbsDiagnostics>? treeList;

            if ( (value is ModelProcessor.Tasks.TreeViewItemVM tvi) && ((treeList = tvi.Diagnostics) != null)){
                int idx = tvi.Diagnostics.Count(d => d.Level == this.Level);
                return idx.ToString();
            } else if(value is ObservableCollection<AbsDiagnostics> diags){
                int idx = diags.Count(d => d.Level == this.Level);
                return idx.ToString();
            }else
            {
                return "0";
            }

            
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(ObservableCollection<AbsDiagnostics>), typeof(System.Windows.Visibility))]
    [ValueConversion(typeof(ModelProcessor.Tasks.TreeViewItemVM), typeof(System.Windows.Visibility))]
    public class DiagnosticsNumToVisibilityConverter : DiagnosticsNumberConverter
    {
        
        /// <summary>
        /// Relies on the base count text. "0" gives Hidden, which keeps the element's layout space,
        /// and any other count gives Visible.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result;
            result = (string)base.Convert(value, targetType, parameter, culture) ?? "0";

            if (result.Equals("0"))
            {
                return System.Windows.Visibility.Hidden;
            }
            else
            {
                return System.Windows.Visibility.Visible;
            }
        }
    }
}
