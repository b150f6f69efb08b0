/*
 * Two targets for a parameter write; Drawing = 0 is the default value.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.EditParameterFromTableCellTask;

[GTXmlType("WriteParameterTo")]
public enum WriteParameterTo
{
	[GTXmlEnumValue("Drawing")]
	Drawing,

	[GTXmlEnumValue("CurrentDrawingModel")]
	CurrentDrawingModel
}
