/*
 * Bundles a task list and a batch-file log entry, both required at creation, with an optional XML
 * exporter.
 */
using System.Xml;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;



namespace ModelProcessor.ViewModels;

public record RunImmediateData
{
    public required MPZTaskListRootVM taskList { get; init; }
    public required MPZBatchFileListEntryVM log { get; init; }
    /// <summary>
    /// Stays null unless an initializer sets it.
    /// </summary>
    public IMPXExporter<XmlWriter>? TempManager { get; init; }
}
