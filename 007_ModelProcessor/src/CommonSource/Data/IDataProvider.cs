using System.Collections.Generic;
using System.Windows;
using System.Xml;
using GongSolutions.Wpf.DragDrop.Utilities;
using ModelProcessor.CommonSource.MPDialogs;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.SerializerFactories;
using ModelProcessor.Settings;
using ModelProcessor.Const;
using ModelProcessor.UI;


namespace ModelProcessor.CommonSource.Data
{
    /// <summary>
    /// Provides input/output operations for the local data of the DataManager,
    /// i.e. MPX, MPS, script files, etc.
    /// </summary>
    /// <typeparam name="TWriter">The target type for data output. This is essentially IDataWriter&lt;TWriter&gt;.</typeparam>
    /// <typeparam name="TReader">The target type from which data is read. IDataReader&lt;TReader&gt;.</typeparam>
    internal interface IDataProvider<TWriter, TReader>
        : IMPXExporter<TWriter>
    {

        /// <summary>
        /// Resolves placeholder-based relative paths to absolute ones before file access.
        /// </summary>
        string ResolveRelativePath(string relativePath);
        
        #region Deserialization

        /// <summary>
        /// Loads an mpx document from disk.
        /// </summary>
        /// <param name="reader">The reader that provides TReader objects.</param>
        /// <param name="path">The path of an MPX file.</param>
        void LoadMPX(IDataReader<TReader> reader, string path);

        /// <summary>
        /// Saves the current mpx document to disk.
        /// </summary>
        /// <param name="writer">The writer that provides TWriter objects.</param>
        /// <param name="path">The target path of an MPX file.</param>
        void SaveMPX(IDataWriter<TWriter> writer, string path);

        #endregion

        #region Exporter

        /// <summary>
        /// Exports an MPZ filter to an arbitrary location.
        /// </summary>
        void ExportFilter(IDataWriter<TWriter> writer, string path, MPZFilterDM filter);

        #endregion

        #region Import of filters

        /// <summary>
        /// Imports an MPZ filter from an arbitrary location.
        /// </summary>
        /// <returns>The imported filter </returns>
        MPZFilterDM ImportFilter(IDataReader<TReader> reader, string path);

        #endregion

        #region Export of model list entries

        /// <summary>
        /// Exports a complete file list to the specified location.
        /// </summary>
        void ExportBatchFileList(IDataWriter<TWriter> writer, string path, MPZBatchFileListDM fileList);
        
        
        /// <summary>
        /// Serializes through the given writer into a string instead of a file.
        /// </summary>
        public string WriteToString(IDataWriter<TWriter> writer);

        #endregion

        #region Export of task lists

        /// <summary>
        /// Exports a task list to an arbitrary location.
        /// </summary>
        void ExportTaskList(IDataWriter<TWriter> writer, string path, ModelProcessor.CommonSource.MPZDataModels.MPZTaskListRootDM taskList);

        /// <summary>
        /// Exports a single batch rule to the given path.
        /// </summary>
        void ExportBatchRule(IDataWriter<TWriter> writer, string path, BatchRuleDM rule);
        
        /// <summary>
        /// Exports a task node to an arbitrary location.
        /// </summary>
        void ExportTaskNode(
            IDataWriter<XmlWriter> writer,
            string fullFileName,
            Tasks.AbsTaskNodeDM dataModel);

        #endregion


        #region Export of arbitrary files


        /// <summary>
        /// Exports an MPZFileDM to an arbitrary location.
        /// </summary>
        void ExportArbitraryFile(string path, MPZFileDM file);
        

        #endregion

        #region Import of task lists

        /// <summary>
        /// Imports a task list from an arbitrary location.
        /// </summary>
        MPZTaskListRootDM ImportTaskList(IDataReader<TReader> reader, string path);

        #endregion

        #region Import of arbitrary files

        /// <summary>
        /// Imports an arbitrary file as an MPZFile.
        /// </summary>
        MPZFileDM ImportArbitraryFile(string path);

        #endregion

        #region Import of model list entries

        /// <summary>
        /// Returns null when no batch item can be read from the path.
        /// </summary>
        AbsMPZBatchItemDM? ImportBatchItem(IDataReader<TReader> reader, string path);

        #endregion

        #region Config file handling

        /// <summary>
        /// Loads a config file from the specified location.
        /// </summary>
        /// <param name="config">The config container which is used to parse the config file.</param>
        /// <param name="reader">The reader that provides TReader objects.</param>
        void LoadConfigFile(ISettingsDM config, IDataReader<TReader> reader);

        /// <summary>
        /// Saves a config file to the specified location.
        /// </summary>
        /// <param name="config">The config container which is saved to the file.</param>
        /// <param name="writer">The writer that provides TWriter objects.</param>
        void SaveConfigFile(ISettingsDM config, IDataWriter<TWriter> writer);

        #endregion

        #region IDataManagerConnection


        /// <summary>
        /// Replaces the current root with a new empty document and returns it.
        /// </summary>
        MPZRootNodeDM CreateNew();

        /// <summary>
        /// Returns the root of the currently loaded document.
        /// </summary>
        MPZRootNodeDM GetRoot();
        
        /// <summary>
        /// Returns the filename of the currently openedTask List. Null if nothing opened.
        /// </summary>
        string? CurrentMpxFileName { get; set; }

        #endregion

        /// <summary>
        /// Writes each of the given lines as a line of a text log file.
        /// </summary>
        public void WriteLogFileAsText(string fullFileName, params string[] lines);

        /// <summary>
        /// Clears the whole temp directory, while CleanCurrentTempDirectory is limited to the
        /// current one.
        /// </summary>
        void CleanTempDirectory();

        void CleanCurrentTempDirectory();
    }
}
