/*
 * Turns a node view model into its settings view for WPF binding, asking the TaskManager singleton
 * first for task settings UI, then for action list settings UI. UnsetValue is returned when
 * neither call yields a view.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ModelProcessor.Tasks;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ModelProcessorControls;

namespace ModelProcessor.CommonSource.Managers
{
    /*
     A class used to convert the abstract model settings VM into its corresponding VM view in the MVVM way.
     */

    [ValueConversion(typeof(AbsTaskNodeVM), typeof(FrameworkElement))]
    internal class ActionSettingsPageValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not an AbsTaskNodeVM is passed as null.
            object res = TaskManager.GetInstance().CreateSettingsUi(value as AbsTaskNodeVM) ?? DependencyProperty.UnsetValue;
            if (res == DependencyProperty.UnsetValue)
            {
                // This second attempt only runs when the first produced nothing.
                res = TaskManager.GetInstance().CreateActionListSettingsUi(value as AbsMPZNodeVM) ?? DependencyProperty.UnsetValue;
            }
            return res;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way only.
            throw new NotSupportedException("Cannot convert a View back to a View Model!");
        }
    }
}
