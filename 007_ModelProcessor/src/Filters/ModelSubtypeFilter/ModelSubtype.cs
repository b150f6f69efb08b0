/*
 * Lists 31 model subtypes, each tagged with a GTXmlEnumValue string equal to its member name and
 * numbered implicitly from None = 0 to SubAssemblyManikin = 30.
 */
using CyraRel.Attributes;
using ModelProcessor.Tasks;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Filters.ModelSubtypeFilter;
[GTXmlType("ModelSubtype")]
public enum ModelSubtype
{
	/// <summary>
	/// None is 0, so a field of this type that is never assigned reads as None.
	/// </summary>
	[GTXmlEnumValue("None")]
	None,

	[GTXmlEnumValue("BulkItem")]
	BulkItem,

	[GTXmlEnumValue("SolidPart")]
	SolidPart,

	[GTXmlEnumValue("CompositePart")]
	CompositePart,

	[GTXmlEnumValue("SheetmetalPart")]
	SheetmetalPart,

	[GTXmlEnumValue("ConceptModel")]
	ConceptModel,

	[GTXmlEnumValue("DesignAssembly")]
	DesignAssembly,

	[GTXmlEnumValue("InterchangeAssembly")]
	InterchangeAssembly,

	[GTXmlEnumValue("SubstitutionInterchange")]
	SubstitutionInterchange,

	[GTXmlEnumValue("FunctionalInterchange")]
	FunctionalInterchange,

	/// <summary>
	/// Members carry no explicit numbers, so inserting one above this point shifts every later
	/// value (for example CAV would move from 10 to 11), which changes any stored or compared
	/// integer.
	/// </summary>
	[GTXmlEnumValue("CAV")]
	CAV,

	[GTXmlEnumValue("Verify")]
	Verify,

	[GTXmlEnumValue("AssemblyManufacturingPlan")]
	AssemblyManufacturingPlan,

	[GTXmlEnumValue("NCModel")]
	NCModel,

	[GTXmlEnumValue("CAVScanSetPart")]
	CAVScanSetPart,

	[GTXmlEnumValue("ExternalSimplifiedRepresentation")]
	ExternalSimplifiedRepresentation,

	[GTXmlEnumValue("FigureAssembly")]
	FigureAssembly,

	[GTXmlEnumValue("ManufacturingAssembly")]
	ManufacturingAssembly,

	[GTXmlEnumValue("PartManufacturing")]
	PartManufacturing,

	[GTXmlEnumValue("ExpertMachinist")]
	ExpertMachinist,

	[GTXmlEnumValue("CMMManufacturing")]
	CMMManufacturing,

	[GTXmlEnumValue("MFGSheetmetal")]
	MFGSheetmetal,

	[GTXmlEnumValue("Cast")]
	Cast,

	[GTXmlEnumValue("MoldDesign")]
	MoldDesign,

	[GTXmlEnumValue("Diaface")]
	Diaface,

	[GTXmlEnumValue("HarnessManufacturing")]
	HarnessManufacturing,

	[GTXmlEnumValue("ManufacturingProcess")]
	ManufacturingProcess,

	[GTXmlEnumValue("RegenerationBackup")]
	RegenerationBackup,

	[GTXmlEnumValue("RegularManufacturing")]
	RegularManufacturing,

	[GTXmlEnumValue("TopLevelManikinAssembly")]
	TopLevelManikinAssembly,

	/// <summary>
	/// Last member, value 30; casting a larger integer still yields a ModelSubtype, just not a
	/// named one.
	/// </summary>
	[GTXmlEnumValue("SubAssemblyManikin")]
	SubAssemblyManikin
}
