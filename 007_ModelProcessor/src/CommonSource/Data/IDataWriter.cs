using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Settings;
using ModelProcessor.Tasks;

namespace ModelProcessor.CommonSource.Data;

/// <summary>
/// This interface marks a class as if it was capable of performing output
/// operations on MPX. The target type can either be a simple `string`, or a `System.IO.Stream`,
/// or an entire object that represents an MPZ archive.
/// </summary>
public interface IDataWriter<_>
{
    /// <summary>
    /// Exports a filter to the specified location or any other appropriate directory target.
    /// </summary>
    void ExportFilter(MPZFilterDM mpzFilter, string fullPath);

    /// <summary>
    /// Exports a task list to the specified location or any other appropriate directory target.
    /// </summary>
    void ExportTask(MPZTaskListRootDM mpzTask, string fullPath);
    
    /// <summary>
    /// Exports the whole batch rule collection; ExportBatchRule writes a single rule.
    /// </summary>
    void ExportBatchRules(MPZBatchRulesDM mpzBatchRules, string fullPath);
    
    /// <summary>
    /// Exports a file list to the specified location or any other appropriate directory target.
    /// </summary>
    void ExportBatchFileList(MPZBatchFileListDM mpzBatchFiles, string fullPath);

    /// <summary>
    /// Exports a config file to the specified location or any other appropriate directory target.
    /// </summary>
    void ExportConfig(ISettingsDM config, string fullPath);

    /// <summary>
    /// Writes one batch rule to the target path.
    /// </summary>
    void ExportBatchRule(BatchRuleDM rule, string fullPath);
    
    /// <summary>
    /// Exports a task to the specified location or any other appropriate directory target.
    /// </summary>
    void ExportTaskNode(AbsTaskNodeDM task, string fullPath);

    /// <summary>
    /// Writes a task group and its contents to the target path.
    /// </summary>
    void ExportTaskGroup(AbsTaskGroupDM group, string fullPath);

    /// <summary>
    /// Writes raw text contents to the target path without serialization.
    /// </summary>
    void WriteFile(string contents, string targetPath);
}
