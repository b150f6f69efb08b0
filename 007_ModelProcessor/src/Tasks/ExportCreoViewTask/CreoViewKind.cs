/*
 * Four Creo View output kinds, each tagged with its own name; ED = 0 is the default value.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ExportCreoViewTask;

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
