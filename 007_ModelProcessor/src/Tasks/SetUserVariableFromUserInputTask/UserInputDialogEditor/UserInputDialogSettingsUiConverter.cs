using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ModelProcessor.CommonSource.Managers;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor;

/// <summary>
/// Turns a dialog element view model into its settings view, as the user input dialog manager
/// builds it; the dialog editor's views show their elements through it.
/// </summary>
[ValueConversion(typeof(AbsUserInputDialogElementVM), typeof(FrameworkElement))]
public class UserInputDialogSettingsUiConverter : IValueConverter
{
	/// <summary>
	/// Anything that is not an element, or an element without a settings view, gives UnsetValue so
	/// the binding falls back.
	/// </summary>
	public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
	{
		if (value is not AbsUserInputDialogElementVM element)
			return DependencyProperty.UnsetValue;
		return UserInputDialogManager.GetInstance().CreateSettingsUi(element) ?? DependencyProperty.UnsetValue;
	}

	public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
	{
		throw new NotSupportedException();
	}
}
