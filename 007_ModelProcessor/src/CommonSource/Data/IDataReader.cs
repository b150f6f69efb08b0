using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Settings;
using ModelProcessor.Tasks;

namespace ModelProcessor.CommonSource.Data;

// The underlying architecture of the mp MPX migration system requires a separate
// interface type for reader and writer compliance, because the writer and
// reader for one MPX version may be implemented in different ways.


/// <summary>
/// This interface marks a class as capable of reading data from an MPX,
/// including data that is stored in additional files. The target type can
/// either be a simple `string`, or a `System.IO.Stream`, or an entire
/// oject that represents an MPZ archive. 
/// </summary>
public interface IDataReader<_>
{
    /// <summary>
    /// Imports a filter from the specified location or any other appropriate directory source.
    /// </summary>
    MPZFilterDM ImportFilter(string path);
    
    /// <summary>
    /// Imports a task list from the specified location or any other appropriate directory source.
    /// </summary>
    MPZTaskListRootDM ImportTaskList(string path);
    
    /// <summary>
    /// Imports a file list from the specified location or any other appropriate directory source.
    /// </summary>
    MPZBatchFileListDM ImportBatchFileList(string path);

    /// <summary>
    /// Imports batch rules from the specified location or any other appropriate directory source.
    /// </summary>
    MPZBatchRulesDM ImportBatchRules(string path);

    /// <summary>
    /// Imports a config file from the specified location or any other appropriate directory source.
    /// </summary>
    /// <exception cref="System.IO.FileNotFoundException">
    /// An exception will be raised when no appropriate config file loader is present.
    /// </exception>
    ISettingsDM ImportConfig(string path);

    /// <summary>
    /// Imports a batch rule from the specified location or any other appropriate directory source.
    /// </summary>
    BatchRuleDM ImportBatchRuleDM(string path);
    
    /// <summary>
    /// Imports a batch rules subfolder from the specified location or any other appropriate directory source.
    /// </summary>
    MPZBatchRulesSubfolderDM ImportBatchSubfolder(string path);

    /// <summary>
    /// Imports a task from the specified location or any other appropriate directory source.
    /// </summary>
    AbsTaskNodeDM ImportTask(string path);
}
