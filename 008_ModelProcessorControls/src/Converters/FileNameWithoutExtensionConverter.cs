/*
 * Strips the directory and extension from a bound FileInfo or path string for one-way display. Any
 * other value, including null, passes through unchanged, and converting back throws.
 */
using System.Globalization;
using System.IO;
using System.Windows.Data;

namespace ModelProcessorControls.Converters;

[ValueConversion(typeof(string), typeof(string))]
[ValueConversion(typeof(FileInfo), typeof(string))]
public class FileNameWithoutExtensionConverter : IValueConverter
{
	public int NumberOfDecimalPlaces { get; init; }

	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value is FileInfo fileInfo)
		{
			// FileInfo.Name already holds only the file name, so only the extension goes: a file
			// at models\car.obj gives car.
			return Path.GetFileNameWithoutExtension(fileInfo.Name);
		}

		if (value is string filePath)
		{
			return Path.GetFileNameWithoutExtension(filePath);
		}

		return value;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotSupportedException("Only One-Way conversions are supported for FileNameWithoutExtensionConverter");
	}
}
