/*
 * Groups the GTXml-tagged enums for PDF export options: layers, line joins and caps, raster
 * resolution, colour depth, export format and font handling.
 */
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.Export2DPDFTask;

#region          enumerations

[GTXmlType("Layer")]
public enum Layer
{
	[GTXmlEnumValue("All")] All,
	[GTXmlEnumValue("Visible")] Visible,
	[GTXmlEnumValue("None")] None
}

[GTXmlType("LineJoin")]
public enum LineJoin
{
	[GTXmlEnumValue("Mitter")] Mitter,
	[GTXmlEnumValue("Round")] Round,
	[GTXmlEnumValue("Bevel")] Bevel
}

[GTXmlType("LineCap")]
public enum LineCap
{
	[GTXmlEnumValue("Butt")] Butt,
	[GTXmlEnumValue("Round")] Round,
	[GTXmlEnumValue("ProjectingSquare")] ProjectingSquare
}

[GTXmlType("DPI")]
public enum DPI
{
	/// <summary>
	/// The integer is an index, not the resolution: DPI_100 is 0 and DPI_300 is 2.
	/// </summary>
	[GTXmlEnumValue("DPI_100")] DPI_100,
	[GTXmlEnumValue("DPI_200")] DPI_200,
	[GTXmlEnumValue("DPI_300")] DPI_300,
	[GTXmlEnumValue("DPI_400")] DPI_400,
	[GTXmlEnumValue("DPI_500")] DPI_500,
	[GTXmlEnumValue("DPI_600")] DPI_600
}

[GTXmlType("PDFColorDepth")]
public enum PDFColorDepth
{
	[GTXmlEnumValue("Color")] Color,
	[GTXmlEnumValue("Gray")] Gray,
	[GTXmlEnumValue("Mono")] Mono
}

[GTXmlType("PDFExportFormat")]
public enum PDFExportFormat
{
	/// <summary>
	/// The member Normal is tagged "Full", so its member name and GTXml string differ.
	/// </summary>
	[GTXmlEnumValue("Full")] Normal,
	[GTXmlEnumValue("A1")] A1
}
/// <summary>
/// The GTXml type name here is "FontStoreMode", while the enum itself is named FontStrokeMode.
/// </summary>
[GTXmlType("FontStoreMode")]
public enum FontStrokeMode
{
	[GTXmlEnumValue("AllFonts")] AllFonts,
	[GTXmlEnumValue("NonTTFFont")] NonTTFFont,
	[GTXmlEnumValue("UseTypeFont")] UseTypeFont
}

#endregion
