/*
 * Chooses whether a search matches names or values; Name = 0 is the default value.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Xml.Serialization;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.EditCurrentMaterialParameterTask;

[GTXmlType("CurrentMaterialParameterSearchIn")]
public enum CurrentMaterialParameterSearchIn
{
	[GTXmlEnumValue("Name")]
	Name,

	[GTXmlEnumValue("Value")]
	Value
}
