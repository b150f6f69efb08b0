/*
 * Turns a ModelSubtype value into an icon for WPF bindings. Part, assembly and manufacturing
 * subtypes map to the resource keys CreoPrtImg, CreoAsmImg and CreoMfgImg, which are handed to the
 * inherited DynamicResourceConverter conversion. The remaining listed subtypes get a fresh
 * SVGImage with no source set.
 */
using ModelProcessorControls.Converters;

using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;


#nullable enable
namespace ModelProcessor.Filters.ModelSubtypeFilter;

[ValueConversion(typeof(ModelSubtype), typeof(object))]
public class ModelSubtypeIconConverter : DynamicResourceConverter {
	public override object Convert(object value, Type targetType, object? parameter, CultureInfo culture) {
		// Use C# Pattern Matching to match "if value is Datatype"
		if(value is not ModelSubtype modelSubtype) {
			// Input that is not a ModelSubtype, including null, yields UnsetValue, so the binding
			// falls back to its FallbackValue or default instead of failing.
			return DependencyProperty.UnsetValue;
		}

		object retVal;
		switch(modelSubtype) {
			// These four subtypes, and the two manikin subtypes below, each get a new SVGImage
			// instance per call rather than a resource-backed icon.
			case ModelSubtype.None or ModelSubtype.BulkItem:
			case ModelSubtype.RegenerationBackup or ModelSubtype.RegularManufacturing:
				retVal = new SVGImage.SVG.SVGImage();
				break;
			case ModelSubtype.SolidPart or ModelSubtype.CompositePart or ModelSubtype.SheetmetalPart or ModelSubtype.ConceptModel:
				retVal = base.Convert("CreoPrtImg", targetType, parameter, culture);
				break;
			case ModelSubtype.DesignAssembly or ModelSubtype.InterchangeAssembly or ModelSubtype.SubstitutionInterchange or ModelSubtype.FunctionalInterchange:
			case ModelSubtype.CAV or ModelSubtype.Verify or ModelSubtype.AssemblyManufacturingPlan or ModelSubtype.NCModel or ModelSubtype.CAVScanSetPart:
			case ModelSubtype.ExternalSimplifiedRepresentation or ModelSubtype.FigureAssembly:
				retVal = base.Convert("CreoAsmImg", targetType, parameter, culture);
				break;
			case ModelSubtype.ManufacturingAssembly or ModelSubtype.PartManufacturing or ModelSubtype.ExpertMachinist or ModelSubtype.CMMManufacturing:
			case ModelSubtype.MFGSheetmetal or ModelSubtype.Cast or ModelSubtype.MoldDesign or ModelSubtype.Diaface or ModelSubtype.HarnessManufacturing or ModelSubtype.ManufacturingProcess:
				retVal = base.Convert("CreoMfgImg", targetType, parameter, culture);
				break;
			case ModelSubtype.TopLevelManikinAssembly or ModelSubtype.SubAssemblyManikin:
				retVal = new SVGImage.SVG.SVGImage();
				break;
			default:
				// Any subtype not named above throws, so every new ModelSubtype member must be
				// added to one of these cases.
				throw new SwitchExpressionException(modelSubtype);
		}
		return retVal;
	}
}
