/*
 * Four model selection modes; Active = 0 is the default value.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.EditDrawingParameterFromModelTask;

[GTXmlType("EditDrawingParameterModelSelectionMode")]
public enum EditDrawingParameterModelSelectionMode
{
	[GTXmlEnumValue("Active")]
	Active,

	[GTXmlEnumValue("Selected")]
	Selected,

	[GTXmlEnumValue("Error")]
	Error,

	/// <summary>
	/// This member is named Nothing but tagged "None", so the member name and the GTXml string
	/// differ.
	/// </summary>
	[GTXmlEnumValue("None")]
	Nothing
}
