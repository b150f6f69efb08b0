/*
 * Lists eight unit systems whose GTXml strings match their member names; mmKs is 0 and so is the
 * default value.
 */
using CyraRel.Attributes;
using ModelProcessor.Tasks;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Filters.UnitsystemFilter;
[GTXmlType("Unitsystem")]
public enum Unitsystem
{
	[GTXmlEnumValue("mmKs")]
	mmKs,

	[GTXmlEnumValue("CGS")]
	CGS,

	[GTXmlEnumValue("mmNs")]
	mmNs,

	[GTXmlEnumValue("FPS")]
	FPS,

	[GTXmlEnumValue("IPS")]
	IPS,

	[GTXmlEnumValue("CreoStandard")]
	CreoStandard,

	[GTXmlEnumValue("MKS")]
	MKS,

	/// <summary>
	/// UserDefined is last with value 7, so inserting a system before it would change its number.
	/// </summary>
	[GTXmlEnumValue("UserDefined")]
	UserDefined
}
