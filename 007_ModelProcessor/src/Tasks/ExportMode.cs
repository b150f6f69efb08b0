/*
 * Chooses whether export options come from the settings or from a profile; FromSettings = 0 is the
 * default value.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks;

[GTXmlType("ExportMode")]
public enum ExportMode
{
	[GTXmlEnumValue("FromSettings")]
	FromSettings,

	[GTXmlEnumValue("FromProfile")]
	FromProfile
}
