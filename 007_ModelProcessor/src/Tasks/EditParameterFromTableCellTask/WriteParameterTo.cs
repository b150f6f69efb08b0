using GTProtoGen.areas.ModelProcessor;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CreoConnectSupply.RemoteCall.ReadInfoHandler;
using MTE.DataClasses.CreoInstallationSupply;
using MTE.DataClasses.Messages;
using MTE.DataClasses.TableContents;
using CyraRel.Attributes;
using ModelProcessor.TempStructureString;

namespace ModelProcessor.Tasks.EditParameterFromTableCellTask;

/// <summary>
/// Chooses whether the parameter is written to the drawing or to its current model.
/// </summary>
[GTXmlType("WriteParameterTo")]
public enum WriteParameterTo
{
	[GTXmlEnumValue("Drawing")]
	Drawing,

	[GTXmlEnumValue("CurrentDrawingModel")]
	CurrentDrawingModel
}
