using GTProtoGen.areas.ModelProcessor;
using MTE.DataClasses.CreoInstallationSupply;
using CyraRel.Attributes;
using ModelProcessor.TempStructureString;

namespace ModelProcessor.Tasks.ExportCreoViewTask;

/// <summary>
/// Viewer output file formats.
/// </summary>
[GTXmlType("CreoViewKind")]
public enum CreoViewKind
{
	[GTXmlEnumValue("ED")]
	ED,

	[GTXmlEnumValue("EDZ")]
	EDZ,

	[GTXmlEnumValue("PVS")]
	PVS,

	[GTXmlEnumValue("PVZ")]
	PVZ
}
