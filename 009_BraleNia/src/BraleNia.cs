/*
 * Converts an extracted MPZ archive into a new MPX project. ReadMPZ must run before WriteMPX,
 * because it fills NewVm and NewManager. ReadMPZ unzips the archive into OldManager's temp folder
 * and builds a headless view model on NewManager. It then reads the project header, converts task
 * lists and named filters, and finally moves every remaining file into NewManager's temp folder.
 * WriteMPX then saves NewManager. The steps must keep this order: the filter conversion deletes
 * the files it consumes, so the closing pass only moves what the converters left behind.
 */
using System;
using System.Xml;
using System.IO;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.Exceptions;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.SerializerFactories;
using BraleNia.Converter;
using ModelProcessor.FileManager;
using ModelProcessor.ViewModels;
using NLog;
using ReportUtil;

namespace BraleNia.Converter;

public class BraleNia(Logger logger) : IMPZReader
{
    /// <summary>
    /// Shared with the task list and filter converters created below, so all conversion messages go
    /// to one logger.
    /// </summary>
    private Logger log = logger;

    private DataManager OldManager { get; } = new DataManager(ConsoleApplicationHelper.GetAssemblyVersion().Split('.', 2)[0])
            { ErrorHandler = new ErrorHandlerHeadless() };

    /// <summary>
    /// Target project: the task list converter writes into it, leftover files are moved into its
    /// temp folder, and WriteMPX saves it.
    /// </summary>
    private DataManager NewManager { get; } = new DataManager(ConsoleApplicationHelper.GetAssemblyVersion().Split('.', 2)[0])
            { ErrorHandler = new ErrorHandlerHeadless() };

    /// <summary>
    /// Assigned in ReadMPZ; ConvertTaskLists and ConvertNamedFilters add their results to its root
    /// folders.
    /// </summary>
    private MainViewModel NewVm { get; set; }

    public void ReadMPZ(FileInfo mpz)
    {
        this.log.Info("Reading MPZ file: {file}", mpz.FullName);
        
        this.log.Debug("Extracting MPZ file {file} to temp path {path}", mpz.FullName, OldManager.CurrentTempPath);
        new Archivist(this.log).UnzipDirectory(this.OldManager.CurrentTempPath, mpz.FullName);
        // A fake dispatcher and viewless mode let the view model run without a UI.
        this.NewVm = new MainViewModel(new DispatcherWrapperFake(), viewless: true, this.NewManager)
        {
            ErrorHandler = new ErrorHandlerHeadless()
        };
        // Empties the three root folders so they hold only the items converted below.
        this.NewVm.TaskListRootFolder.Children.Clear();
        this.NewVm.FilterRootFolder.Children.Clear();
        this.NewVm.BatchRulesRootFolder.Children.Clear();

        this.ReadMetadataFiles();
        this.ConvertTaskLists();
        this.ConvertNamedFilters();

        this.ConvertLegacyFiles();
    }

    public void WriteMPX(FileInfo? mpx)
    {
        this.log.Info("Writing MPX file: {file}", mpx.FullName);
        this.NewManager.SaveMPX(new DataIOWriter<XmlWriter>(new XmlSerializerFactory()), mpx.FullName);
    }

    /// <summary>
    /// Folder names inside the extracted archive; each is resolved relative to
    /// OldManager.CurrentTempPath.
    /// </summary>
    private const string LEGACY_TASK_LIST_ROOT_FOLDER_NAME = "actionlists";

    private const string LEGACY_FILTER_ROOT_FOLDER_NAME = "filters";

    private const string LEGACY_METADATA_ROOT_FOLDER_NAME = "system";

    private void ReadMetadataFiles()
    {
        var metadataDir = new DirectoryInfo(Path.Combine(OldManager.CurrentTempPath, LEGACY_METADATA_ROOT_FOLDER_NAME));
        if (!metadataDir.Exists)
        {
            this.log.Error("The metadata folder did not exist: {folder}", metadataDir.FullName);
            return;
        }

        var headerFile = new FileInfo(Path.Combine(metadataDir.FullName, "index.mdlprc"));
        if (headerFile.Exists)
        {
            // Splitting with a limit of 3 gives the first line, the second line, and everything
            // after them as one string.
            var lines = File.ReadAllText(headerFile.FullName).Split('\n', 3);

            if (lines.Length >= 1)
                this.NewManager.GetRoot().ProjectName = lines[0];

            if (lines.Length >= 2)
            {
                try
                {
                    // Expects a second line shaped like "label: A / B; more". Everything before
                    // the first ';' is kept, then the text after the first ':', giving " A / B ".
                    var date = lines[1].Split(';', 2)[0].Split(':', 2)[1];
                    // For " A / B ", DateCreated becomes "B" and Author becomes "A". With no ':'
                    // or no '/', an index is out of range, and the catch below keeps the whole
                    // line as the description.
                    this.NewManager.GetRoot().DateCreated = date.Split('/', 2)[1].Trim();
                    this.NewManager.GetRoot().Author = date.Split('/', 2)[0].Trim();
                }
                catch (IndexOutOfRangeException)
                {
                    this.NewManager.GetRoot().ProjectDescription = lines[1];
                }
            }

            if (lines.Length >= 3)
                this.NewManager.GetRoot().ProjectDescription = (this.NewManager.GetRoot().ProjectDescription + "\n" + lines[2]).Trim();
        }
    }

    private void ConvertTaskLists()
    {
        var tasklistRoot = new DirectoryInfo(Path.Combine(this.OldManager.CurrentTempPath, LEGACY_TASK_LIST_ROOT_FOLDER_NAME));

        if (!tasklistRoot.Exists)
        {
            this.log.Error("The task list root folder did not exist: {folder}", tasklistRoot.FullName);
            return;
        }

        var conv = new TaskListConverter(OldManager, NewManager, log, this.NewVm);

        // All subfolders are searched, so nested task lists are converted too.
        foreach (var xmlFile in tasklistRoot.EnumerateFiles("*.xml", SearchOption.AllDirectories))
        {
            FileInfo propFile;
            {
                var path = xmlFile.FullName;
                // Replaces the four-character ".xml" ending with ".xmlinfo", so "a/list.xml" pairs
                // with "a/list.xmlinfo".
                propFile = new FileInfo(path[..(path.Length - 4)] + ".xmlinfo");
            }

            conv.Convert(xmlFile, propFile);
        }
    }

    private void ConvertNamedFilters()
    {
        var filterRoot = new DirectoryInfo(Path.Combine(this.OldManager.CurrentTempPath, LEGACY_FILTER_ROOT_FOLDER_NAME));

        if (!filterRoot.Exists)
        {
            log.Error("The named filter root folder did not exist: {folder}", filterRoot.FullName);
            return;
        }

        var conv = new FilterConverter(log);
        foreach (var xmlFile in filterRoot.EnumerateFiles("*.xml", SearchOption.AllDirectories))
        {
            var converted = conv.Convert(xmlFile);
            // AddAndLinkChild places each converted filter directly under the filter root,
            // whatever subfolder its file came from.
            this.NewVm.FilterRootFolder.AddAndLinkChild(converted);
        }
        log.Debug("Deleting named filter root folder after successful conversion: {folder}", filterRoot.FullName);
        // Recursive delete; the converter has already deleted each XML file, and this removes
        // anything else left under the filter folder.
        filterRoot.Delete(true);
    }

    /// <summary>
    /// Runs last, so it only sees files the earlier steps did not delete.
    /// </summary>
    private void ConvertLegacyFiles()
    {
        var tempDir = new DirectoryInfo(OldManager.CurrentTempPath);
        foreach (var file in tempDir.EnumerateFiles("*", SearchOption.AllDirectories))
        {
            // The relative path keeps the original folder structure when the file is recreated
            // under NewManager's temp folder.
            var relPath = Path.GetRelativePath(OldManager.CurrentTempPath, file.FullName);
            if (string.Equals(file.Name, "readme.txt", StringComparison.OrdinalIgnoreCase))
            {
                log.Info("Skipping file {relPath} because it is a legacy file that is not needed anymore in Model Processor MPX projects.", relPath);
                continue;
            }

            if (string.Equals(file.Name, "tagged.xslt", StringComparison.OrdinalIgnoreCase))
            {
                log.Info("Skipping file {relPath} because it belongs to unsupported MPZ XML file formats and cannot be used in Model Processor MPX files.", relPath);
                continue;
            }

            // This also skips the metadata header index.mdlprc that ReadMetadataFiles read.
            if (file.Name.EndsWith(".mdlprc", StringComparison.OrdinalIgnoreCase))
            {
                log.Info("Skipping file {relPath} because it is a Model Processor Classics settings file that is not supported in Model Processor MPX projects.", relPath);
                continue;
            }

            var newFile = new FileInfo(Path.Combine(NewManager.CurrentTempPath, relPath));
            // ReSharper disable once AssignNullToNotNullAttribute // newFile is definitely not in the filesystem root -> Directory is not null
            newFile.Directory.Create();
            log.Info("Moving arbitrary file {relSourcePath}", relPath);
            // Overwrites a file of the same name already in the target folder.
            file.MoveTo(newFile.FullName, true);
        }
    }
}
