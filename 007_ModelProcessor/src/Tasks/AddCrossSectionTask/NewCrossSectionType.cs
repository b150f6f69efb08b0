/*
 * Two cross-section kinds: Parallel = 0, which is the default value, and Planar = 1.
 */
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;


namespace ModelProcessor.Tasks.AddCrossSectionTask;

[GTXmlType("NewCrossSectionType")]
public enum NewCrossSectionType
{
	[GTXmlEnumValue("Parallel")]
	Parallel,

	[GTXmlEnumValue("Planar")]
	Planar
}
