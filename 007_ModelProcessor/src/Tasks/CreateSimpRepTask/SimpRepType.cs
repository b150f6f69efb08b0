/*
 * Nine simplified-representation kinds, each tagged with a GTXml string equal to its name.
 */
using ModelProcessorControls.DataClasses;
using ModelProcessor.Tasks.Attributes;
using CyraRel.Attributes;


namespace ModelProcessor.Tasks.CreateSimpRepTask;

[GTXmlType("SimpRepType")]
public enum SimpRepType
{
	[GTXmlEnumValue("Reverse")]
	Reverse,

	[GTXmlEnumValue("Include")]
	Include,

	[GTXmlEnumValue("Exclude")]
	Exclude,

	[GTXmlEnumValue("Substitute")]
	Substitute,

	[GTXmlEnumValue("Geometric")]
	Geometric,

	[GTXmlEnumValue("Graphics")]
	Graphics,

	[GTXmlEnumValue("Symbolic")]
	Symbolic,

	[GTXmlEnumValue("DefaultEnvelope")]
	DefaultEnvelope,

	/// <summary>
	/// None comes last with value 8, so an unset field is Reverse, not None.
	/// </summary>
	[GTXmlEnumValue("None")]
	None
}
