using GTProtoGen.areas.ModelProcessor;
using ModelProcessorControls.DataClasses;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.Models;
using MTE.DataClasses.CreoInstallationSupply;
using MTE.DataClasses.ModelRelations;
using MTE.DataClasses.Properties;
using CyraRel.Attributes;
using ModelProcessor.TempStructureString;

namespace ModelProcessor.Tasks.EditModelRelationsTask;

/// <summary>
/// Where a relation is placed relative to its anchor. Not serialized.
/// </summary>
public enum AddRelationLocation
{
	Above,
	Below
}
