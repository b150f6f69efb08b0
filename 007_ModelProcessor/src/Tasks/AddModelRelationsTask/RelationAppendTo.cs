using GTProtoGen.areas.ModelProcessor;
using ModelProcessor.ClientWrapper;
using GTProtoGen.areas.FileSystemSupply;
using ModelProcessor.Filters.RelationExistsFilter;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.Models;
using ModelProcessorControls.DataClasses;
using MTE.DataClasses.CreoInstallationSupply;
using MTE.DataClasses.Model;
using MTE.DataClasses.ModelRelations;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.AddModelRelationsTask;

/// <summary>
/// Not XML-attributed, so it is used only in memory.
/// </summary>
public enum RelationAppendTo
{
    Beginning,
    End
}
