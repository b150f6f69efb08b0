/*
 * Converter declared for Unitsystem values. Convert ignores its value, parameter and culture and
 * returns a new, unconfigured SVGImage on each call.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using SVGImage.SVG;

namespace ModelProcessor.Filters.UnitsystemFilter;

[ValueConversion(typeof(Unitsystem), typeof(object))]
public class UnitsystemIconConverter : ModelProcessorControls.Converters.DynamicResourceConverter
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var image = new SVGImage.SVG.SVGImage();
        return image;
    }
}
