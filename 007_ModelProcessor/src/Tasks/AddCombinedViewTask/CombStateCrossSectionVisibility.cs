/*
 * Three visibility choices for a cross section; None is 0 and so is the value of an unset field.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.AddCombinedViewTask;

[GTXmlType("CombStateCrossSectionVisibility")]
public enum CombStateCrossSectionVisibility
{
	[GTXmlEnumValue("None")]
	None,

	[GTXmlEnumValue("BackView")]
	BackView,

	[GTXmlEnumValue("FrontView")]
	FrontView
}
