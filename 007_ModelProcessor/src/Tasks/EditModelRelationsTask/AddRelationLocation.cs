/*
 * Two positions, Above = 0 and Below = 1, with no GTXml attributes.
 */
using ModelProcessorControls.DataClasses;
using ModelProcessor.Tasks.Attributes;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.EditModelRelationsTask;

public enum AddRelationLocation
{
	Above,
	Below
}
