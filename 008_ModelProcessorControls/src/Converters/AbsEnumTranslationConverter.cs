using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ModelProcessorControls.Translator;

namespace ModelProcessorControls.Converters;

/// <summary>
/// Shows an enum member as the translation of the key that the subclass builds for it. A value that
/// is not an enum gives UnsetValue.
/// </summary>
[ValueConversion(typeof(Enum), typeof(string))]
public abstract class AbsEnumTranslationConverter : IValueConverter
{
	protected abstract string KeyForEnum(Enum e);

	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value is Enum e)
		{
			return GTLangUtil.GetTranslation(KeyForEnum(e));
		}

		return DependencyProperty.UnsetValue;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotSupportedException("Only One-Way conversions are supported for AbsEnumTranslationConverter");
	}
}
