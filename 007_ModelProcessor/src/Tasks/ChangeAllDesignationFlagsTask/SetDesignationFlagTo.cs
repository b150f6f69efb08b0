/*
 * Two-way choice for all designation flags: SetAllDesignated = 0, which is the default value, or
 * RemoveAllDesignation = 1.
 */
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ChangeAllDesignationFlagsTask;

[GTXmlType("SetDesignationFlagTo")]
public enum SetDesignationFlagTo
{
	[GTXmlEnumValue("SetAllDesignated")]
	SetAllDesignated,

	[GTXmlEnumValue("RemoveAllDesignation")]
	RemoveAllDesignation
}
