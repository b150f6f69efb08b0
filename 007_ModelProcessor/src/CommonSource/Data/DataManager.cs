using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Xml;
using CyraRel;
using CyraRel.Exceptions;
using ModelProcessor.CommonSource.Exceptions;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.SerializerFactories;
using ModelProcessor.FileManager;
using ModelProcessor.Settings;
using ModelProcessor.Tasks;
using ModelProcessorControls;
using ModelProcessorControls.DataClasses;
using ModelProcessorControls.Translator;
using NLog;

namespace ModelProcessor.CommonSource.Data;

/// <summary>
/// Owns the in-memory project tree and the temp folder it is unpacked into; loading, creating and
/// saving all go through the current temp path.
/// </summary>
public class DataManager : ModelBase, IDataProvider<XmlWriter, XmlReader>, IMPXExporter<XmlWriter>, IPathManager
{
	public const string METADATA_FILE = "metadata.xml";

	/// <summary>
	/// Specifies the relative path to the root task/actionlist/ribbon index file.
	/// </summary>
	public const string RIBBON_INDEX_FILE = "ribbonindex.xml";

	private readonly string _folderName;
	private readonly Logger logger;

	private MPZRootNodeDM _mpzRootNode;

	/// <summary>
	/// Initializes a new instance of the <see cref="T:ModelProcessor.CommonSource.Data.DataManager"/> class.
	/// </summary>
	/// <param name="currentVersion">Indicates the currently-running program version.</param>
	public DataManager(string currentVersion)
	{
		this._mpzRootNode = new(this);
		this.logger = LogManager.GetLogger(nameof(DataManager));
		// Only the part before the first dot names the folder, so "3.2.1" gives "NG 3", and every
		// version sharing a major number shares one data directory.
		this._folderName = "NG " + currentVersion.Split('.', 2)[0];
	}

	protected virtual string ModelProcessorDataDir => Path.Combine([
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GALRORA", "GENIUS_TOOLS", "ModelProcessor",
			this._folderName,
		]);

	public string ConfigPath => Path.Combine(this.ModelProcessorDataDir, "config");

	public string DataPath => Path.Combine(this.ModelProcessorDataDir, "var");

	public string TempPath => Path.Combine(this.DataPath, "temp");

	public string CachePath => Path.Combine(this.DataPath, "cache");

	public string LogPath => Path.Combine(this.DataPath, "log");

	private string? _currentTempPath = null;

	/// <summary>
	/// Gets or sets the <c>CurrentTempPath</c>. This is a random-named subfolder from the actual temp folder.<br/>
	/// This will create a new folder each request of this getter, if this property hasn't been set.
	/// </summary>
	public string CurrentTempPath
	{
		get
		{
			// The folder is created lazily on first read and kept until cleared, so every caller
			// sees the same folder until a clean resets the field.
			if (this._currentTempPath == null)
			{
				// The random name is retried until it does not already exist, so a new project
				// never reuses a leftover folder.
				do
				{
					this._currentTempPath = Path.Combine(this.TempPath, Path.GetRandomFileName());
				}
				while (Directory.Exists(this._currentTempPath));

				Directory.CreateDirectory(this._currentTempPath);
				this.logger.Debug("Created and switched to new temporary directory at {dir}", this._currentTempPath);
			}

			return this._currentTempPath;
		}

		// Null is rejected here; the only way back to a fresh folder is the clean methods, which
		// reset the backing field directly.
		set => this._currentTempPath = value ?? throw new ArgumentNullException(nameof(this.CurrentTempPath));
	}

	public int GetChildCount()
	{
		return this._mpzRootNode.Children.Count;
	}

	/// <summary>
	/// Removes all items from the base temp folder, but not the temp folder itself and the temp folder doesn't need to exist for this to work.<br/>
	/// This method expects all files directly in the temp folder to be mpx or mpz files - and will warn about all other files being deleted.<br/>
	/// Note that this will also intentionally remove the <c>CurrentTempPath</c> and set it to null. As such you should always call the setter of<br/>
	/// <c>CurrentTempPath</c> after calling this method.
	/// </summary>
	public void CleanTempDirectory()
	{
		// Creating the folder first lets the enumerations below run even on a first start with no
		// temp folder.
		if (!Directory.Exists(this.TempPath))
		{
			this.logger.Debug("Creating new empty temporary folder at {folder}", this.TempPath);
			Directory.CreateDirectory(this.TempPath);
		}

		this.logger.Debug("Clearing temporary folder at {folder}", this.TempPath);
		foreach (var dir in new DirectoryInfo(this.TempPath).EnumerateDirectories())
		{
			try
			{
				dir.Delete(true);
				this.logger.Debug("Cleaned up temp directory {dir}", dir);
			}
			catch (IOException io)
			{
				this.logger.Error(io, "Could not delete {dir}", dir);
			}
			catch (UnauthorizedAccessException unau)
			{
				this.logger.Error(unau, "Could not delete {dir} - Access Denied!", dir);
			}
			catch (Exception ex)
			{
				this.logger.Error(ex, "Could not delete {dir}", dir);
			}
		}

		// Loose files are removed whatever their extension; other extensions only add a warning
		// before deletion.
		foreach (var file in new DirectoryInfo(this.TempPath).EnumerateFiles())
		{
			// This comparison is case-sensitive, unlike FileIsLegacyMpz, so ".MPZ" files are also
			// reported as unexpected.
			if (!file.Extension.Equals(".mpz") && !file.Extension.Equals(".mpx"))
			{
				this.logger.Warn("Unexpected File {file} will be deleted from temp dir {dir}", file, this.TempPath);
			}

			try
			{
				file.Delete();
				this.logger.Debug("Cleaned up temp file {file}", file);
			}
			catch (Exception ex)
			{
				this.logger.Error(ex, "Could not delete {file}", file);
			}
		}

		// The current folder was deleted with the others above, so the field is cleared to make
		// the next read create a new one.
		this._currentTempPath = null;
	}

	public string ResolveRelativePath(string relativePath)
	{
		return Path.Combine(this.CurrentTempPath, relativePath);
	}

	public static bool FileIsLegacyMpz(FileInfo file)
	{
		return file.Extension.Equals(".mpz", StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>
	/// Removes the current temp folder from the filesystem and also sets the value to null.<br/>
	/// Note that the next time any fs-interactions happen the current temp folder will be newly generated.<br/>
	/// This does not clean up the temp path as a whole, so there is no need for it existing if this is called in such a state.
	/// </summary>
	public void CleanCurrentTempDirectory()
	{
		// The field is cleared before deletion so that a failed delete still leaves the manager
		// pointing at a fresh folder next time.
		var currentTemp = this._currentTempPath is null ? null : new DirectoryInfo(this._currentTempPath);
		this._currentTempPath = null;

		if (currentTemp is not null)
		{
			this.logger.Debug("Deleting previous temp folder {folder}", currentTemp.FullName);
			try
			{
				// Only IOException is caught here; other failures such as access denied propagate
				// to the caller.
				currentTemp.Delete(recursive: true);
			}
			catch (IOException io)
			{
				this.logger.Error(io, "Could not delete temp folder {folder}!", currentTemp.FullName);
			}
		}
	}

	public void LoadMPX(IDataReader<XmlReader> reader, string path)
	{
		// The archive is unpacked into an empty, newly created folder rather than over stale files;
		// the old folder is dropped only once unpacking succeeded.
		var previousTemp = this._currentTempPath;
		this._currentTempPath = null;
		var archivist = new Archivist(LogManager.GetLogger(nameof(Archivist)));
		try
		{
			archivist.UnzipDirectory(this.CurrentTempPath, path);
		}
		catch
		{
			this.CleanCurrentTempDirectory();
			this._currentTempPath = previousTemp;
			throw;
		}

		if (previousTemp is not null)
		{
			var loadedTemp = this._currentTempPath;
			this._currentTempPath = previousTemp;
			this.CleanCurrentTempDirectory();
			this._currentTempPath = loadedTemp;
		}

		this._mpzRootNode = new MPZRootNodeDM(this);
		this._mpzRootNode.ReadMPX(this.CurrentTempPath, reader);
		// Metadata is read after the tree so the loaded root receives it; a missing metadata file
		// yields empty metadata instead of an error.
		LoadMetadataFile(this._mpzRootNode, this.CurrentTempPath);
		// Archives lacking any of the standard subfolders get them added, so callers can rely on
		// all four existing after a load.
		this.CreateRequiredFolders();
		// The path is recorded only after every step succeeded, so a failed load keeps the
		// previous file name.
		this.CurrentMpxFileName = path;
	}

	private string? _currentMpxFileName = null;

	public string CurrentMpxFileName
	{
		get { return this._currentMpxFileName; }
		set { this._currentMpxFileName = value; }
	}

	public MPZRootNodeDM CreateNew()
	{
		this._mpzRootNode = new(this)
		{ ProjectName = GTLangUtil.GetTranslation("ProjectScreen_DefaultProjectName") };
		// The temp folder is reset after the new root is built, and the folders are added before
		// WriteMPX so the empty structure is written to disk.
		this.CleanCurrentTempDirectory();
		this.CurrentMpxFileName = null;
		this.CreateRequiredFolders();
		this._mpzRootNode.WriteMPX(this.CurrentTempPath, new DataIOWriter<XmlWriter>(new XmlSerializerFactory()));
		// Author and dates are set after the initial write and are saved only through the metadata
		// file on the next SaveMPX.
		this._mpzRootNode.Author = WindowsIdentity.GetCurrent().Name;
		this._mpzRootNode.DateCreated = DateTime.Now.ToShortDateString();
		this._mpzRootNode.DateModified = DateTime.Now.ToString("g");
		return this._mpzRootNode;
	}

	/// <summary>
	/// Creates the directory structure for an mpz according to the logic required by the (legacy) model processor for an empty mpz.
	/// </summary>
	/// <param name="root">The mpz-node to create the structure on.</param>
	public static void CreateRequiredFolders(MPZRootNodeDM root)
	{
		// Matching is by exact, case-sensitive file name, and existing children are never
		// replaced, so calling this twice adds nothing.
		if (!root.Children.Any((c) => c.FileName.Equals("actionlists")))
		{
			root.AddChild(new MPZTaskListSubfolderDM("actionlists"));
		}

		if (!root.Children.Any((c) => c.FileName.Equals("filters")))
		{
			root.AddChild(new MPZFilterSubfolderDM("filters"));
		}

		if (!root.Children.Any((c) => c.FileName.Equals("batchrules")))
		{
			root.AddChild(new MPZBatchRulesSubfolderDM("batchrules"));
		}

		if (!root.Children.Any((c) => c.FileName.Equals("icons")))
		{
			root.AddChild(new MPZIconsSubfolderDM("icons"));
		}
	}

	private void CreateRequiredFolders()
	{
		CreateRequiredFolders(this.GetRoot());
	}

	private static void LoadMetadataFile(MPZRootNodeDM rootNode, string containingPath)
	{
		var metadataFile = new FileInfo(Path.Combine(containingPath, METADATA_FILE));
		if (!metadataFile.Exists)
		{
			rootNode.Metadata = new();
			return;
		}

		var deserializer = new GTXmlDeserializer<MPZMetadata>();
		using var fileStream = File.OpenRead(metadataFile.ToString());
		using var reader = XmlHelper.CreateXmlReader(fileStream);
		deserializer.LoadAssembly(Assembly.GetAssembly(typeof(MPZMetadata))!);

		// reads the root element declaration.
		_ = reader.Read();

		// Usually reader pos is <?xml ?>, but I have seen cases with no XML element. Thus this condition.
		if (reader.NodeType == XmlNodeType.XmlDeclaration)
		{
			// moves reader pos to first element after XML declaration.
			_ = reader.Read();
		}

		// reads MPZMetadata element:
		var metadata = deserializer.ReadObject(reader);

		if (metadata is null)
		{
			// A file that exists but deserializes to null is treated as corrupt rather than
			// replaced with empty metadata.
			throw new UnexpectedNullDataException(metadataFile.FullName);
		}

		rootNode.Metadata = metadata;
	}

	private static void SaveMetadataFile(MPZRootNodeDM rootNode, string containingPath)
	{
		var metadataFile = new FileInfo(Path.Combine(containingPath, METADATA_FILE));
		var serializer = new CyraRel<MPZMetadata>();
		// FileMode.Create truncates any previous file, so stale metadata never remains after a
		// shorter write.
		using var fileStream = File.Open(metadataFile.ToString(), FileMode.Create);
		using var writer = XmlHelper.CreateXmlWriter(fileStream);
		serializer.LoadAssembly(Assembly.GetAssembly(typeof(MPZMetadata))!);
		serializer.WriteObject(writer, rootNode.Metadata);
	}

	/// <summary>
	/// Depth-first and recursive, yielding a task-list root before its descendants, so nested task
	/// lists are found too.
	/// </summary>
	private static IEnumerable<MPZTaskListRootDM> EnumerateTaskLists(AbsMPZNodeDM node)
	{
		if (node is MPZTaskListRootDM taskListRoot)
		{
			yield return taskListRoot;
		}

		foreach (var child in node.Children)
		{
			foreach (var taskList in EnumerateTaskLists(child))
			{
				yield return taskList;
			}
		}
	}

	private static void SaveRibbonIndexFile(MPZRootNodeDM rootNode, string containingPath)
	{
		var indexFile = new FileInfo(Path.Combine(containingPath, RIBBON_INDEX_FILE));
		var index = new MPZRibbonIndexDM();
		foreach (var taskList in EnumerateTaskLists(rootNode))
		{
			var ribbon = taskList.Ribbon;
			// Task lists without a ribbon are left out of the index instead of written with an
			// empty entry.
			if (ribbon is not null)
			{
				index.Entries.Add(new()
				{ ActionListKey = taskList.FileName, Ribbon = ribbon.Clone() });
			}
		}

		var serializer = new CyraRel<MPZRibbonIndexDM>();
		using var fileStream = File.Open(indexFile.ToString(), FileMode.Create);
		using var writer = XmlHelper.CreateXmlWriter(fileStream);
		serializer.LoadAssembly(Assembly.GetAssembly(typeof(MPZRibbonIndexDM))!);
		serializer.WriteObject(writer, index);
	}

	public void SaveMPX(IDataWriter<XmlWriter> writer, string path)
	{
		// A directory path is refused before anything is written, so the temp folder is not
		// modified for an unusable target.
		if (Directory.Exists(path))
		{
			throw new UnauthorizedAccessException("Got Directory, expected file: " + path);
		}

		// Tree, metadata and ribbon index are all written into the temp folder first, because the
		// archive is built from its contents.
		this._mpzRootNode.DateModified = DateTime.Now.ToString("g");
		this._mpzRootNode.WriteMPX(this.CurrentTempPath, writer);
		SaveMetadataFile(this._mpzRootNode, this.CurrentTempPath);
		SaveRibbonIndexFile(this._mpzRootNode, this.CurrentTempPath);
		var archivist = new Archivist(LogManager.GetLogger(nameof(Archivist)));
		// The base temp path is passed along with the source and target paths.
		archivist.ZipDirectory(this.CurrentTempPath, path, this.TempPath);
		this.CurrentMpxFileName = path;
	}

	public string ExportMPXToTempFolder(IDataWriter<XmlWriter> writer)
	{
		string path;
		do
		{
			// The ".mpx" suffix makes CleanTempDirectory remove this file later without a warning.
			path = Path.Combine(this.TempPath, Path.GetRandomFileName() + ".mpx");
		}
		while (File.Exists(path));

		var oldPath = this.CurrentMpxFileName;
		try
		{
			this.SaveMPX(writer, path);
		}
		finally
		{
			// Restored even on failure so a temporary export never changes which file the project
			// counts as open.
			this.CurrentMpxFileName = oldPath;
		}

		return path;
	}

	/// <summary>
	/// Writes the project as ExportMPXToTempFolder does and returns the archive as Base64 text; the
	/// temporary archive is removed again.
	/// </summary>
	public string WriteToString(IDataWriter<XmlWriter> writer)
	{
		var path = this.ExportMPXToTempFolder(writer);
		try
		{
			return Convert.ToBase64String(File.ReadAllBytes(path));
		}
		finally
		{
			File.Delete(path);
		}
	}

	#region IDataProvider<XmlWriter,XmlReader> Members

	public void ExportFilter(IDataWriter<XmlWriter> writer, string path, MPZFilterDM filter)
	{
		writer.ExportFilter(filter, path);
	}

	public void ExportBatchFileList(IDataWriter<XmlWriter> writer, string path, MPZBatchFileListDM fileList)
	{
		writer.ExportBatchFileList(fileList, path);
	}

	public void ExportBatchRules(IDataWriter<XmlWriter> writer, string path, MPZBatchRulesDM rules)
	{
		writer.ExportBatchRules(rules, path);
	}

	public MPZFilterDM ImportFilter(IDataReader<XmlReader> reader, string path)
	{
		return reader.ImportFilter(path);
	}

	public MPZFileDM ImportArbitraryFile(string path)
	{
		return new MPZFileDM(path);
	}

	public AbsMPZBatchItemDM ImportBatchItem(IDataReader<XmlReader> reader, string path)
	{
		FileInfo FI = new FileInfo(path);
		AbsMPZBatchItemDM retval;

		// Only ".csv" in any letter case is read as a file list; every other extension is read as
		// batch rules.
		if (FI.Extension.ToLowerInvariant().Equals(".csv".ToLowerInvariant()))
			retval = reader.ImportBatchFileList(path);
		else
			retval = reader.ImportBatchRules(path);

		return retval;
	}

	public void ExportTaskList(IDataWriter<XmlWriter> writer, string path, MPZTaskListRootDM taskList)
	{
		writer.ExportTask(taskList, path);
	}

	public void ExportBatchRule(IDataWriter<XmlWriter> writer, string path, BatchRuleDM rule)
	{
		writer.ExportBatchRule(rule, path);
	}

	public MPZBatchRulesSubfolderDM ImportBatchSubfolder(IDataReader<XmlReader> reader, string path)
	{
		return reader.ImportBatchSubfolder(path);
	}

	/// <summary>
	/// Copies the content of a text file into a clipboard-ready string.
	/// </summary>
	/// <param name="fullPath">The full path to the file to copy.</param>
	public string PrepareClipboardContent(string fullPath)
	{
		// ReadWrite access fails on read-only files, and FileShare.Read refuses the open while
		// another process holds write access.
		using var fileStream = new FileStream(fullPath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
		using TextReader tr = new StreamReader(fileStream);
		return tr.ReadToEnd();
	}

	public void ExportArbitraryFile(string path, MPZFileDM file)
	{
		// File.Copy without overwrite throws if the target already exists.
		File.Copy(Path.Combine(this.CurrentTempPath, file.RelativePath), path);
	}

	public void ExportFolder(string path, MPZSubfolderDM folder)
	{
		var relativeFolderPath = Path.Combine(this.CurrentTempPath, folder.RelativePath);
		Directory.CreateDirectory(path);
		// Existing target files are overwritten, unlike ExportArbitraryFile.
		foreach (var file in Directory.GetFiles(relativeFolderPath))
		{
			var fileName = Path.GetFileName(file);
			var targetFileName = Path.Combine(path, fileName);
			File.Copy(file, targetFileName, true);
		}

		foreach (var subFolder in Directory.GetDirectories(relativeFolderPath))
		{
			var subFolderName = Path.GetFileName(subFolder);
			var targetSubFolderName = Path.Combine(path, subFolderName);
			// The subfolder is copied from its actual location below the parent folder.
			CopyDirectory(subFolder, targetSubFolderName);
		}
	}

	private static void CopyDirectory(string sourcePath, string targetPath)
	{
		Directory.CreateDirectory(targetPath);
		foreach (var file in Directory.GetFiles(sourcePath))
		{
			File.Copy(file, Path.Combine(targetPath, Path.GetFileName(file)), true);
		}

		foreach (var subFolder in Directory.GetDirectories(sourcePath))
		{
			CopyDirectory(subFolder, Path.Combine(targetPath, Path.GetFileName(subFolder)));
		}
	}

	public MPZTaskListRootDM ImportTaskList(IDataReader<XmlReader> reader, string path)
	{
		return reader.ImportTaskList(path);
	}

	public AbsTaskNodeDM? ImportTaskNodeDM(IDataReader<XmlReader> reader, string fullFileName)
	{
		try
		{
			return reader.ImportTask(fullFileName);
		}
		catch (Exception ex)
		{
			// Any failure is logged and turned into a null result, so callers must handle null
			// instead of an exception.
			this.logger.Warn(ex, "warning: failed to import task node: " + fullFileName);
		}

		return null;
	}

	public void WriteFile(string contents, string targetPath)
	{
		var writer = new DataIOWriter<XmlWriter>(new XmlSerializerFactory());
		writer.WriteFile(contents, targetPath);
	}

	/// <summary>
	/// Saves the configuration file to the configuration folder.
	/// </summary>
	public void SaveConfigFile(ISettingsDM config, IDataWriter<XmlWriter> writer)
	{
		var targetFile = new FileInfo(Path.Combine(this.ConfigPath, config.FileName));

		// A path with no parent directory is rejected rather than written to an undetermined
		// location.
		if ((targetFile.Directory ?? throw new NotSupportedException()).Exists == false)
			Directory.CreateDirectory(targetFile.Directory.FullName);

		writer.ExportConfig(config, targetFile.FullName);
	}

	/// <summary>
	/// Imports the configuration file from the configuration folder.<br/>
	/// </summary>
	public void LoadConfigFile(ISettingsDM config, IDataReader<XmlReader> reader)
	{
		var targetFile = new FileInfo(Path.Combine(this.ConfigPath, config.FileName));

		// A missing file leaves the passed config untouched, keeping its defaults.
		if (!targetFile.Exists)
			return;

		ISettingsDM imported;
		try
		{
			imported = reader.ImportConfig(targetFile.FullName);
		}
		catch (Exception ex)
		{
			this.logger.Error(ex, "Could not load config file {file}: The file seems to be corrupted! Resorting to default config.", targetFile.FullName);
			this.logger.Warn("The config file {file} will be overwritten with default values on Application Exit!", targetFile.FullName);
			// A corrupt file also leaves the passed config unchanged; the warning relies on the
			// config being saved on exit.
			return;
		}

		// A sealed runtime type makes the exact type comparison below enough to ensure CloneFrom
		// gets an object of exactly the same type.
		if (!imported.GetType().IsSealed)
			throw new NotSupportedException("Internal Error - Expected a sealed type as Config Type, got " + imported.GetType().Name);

		if (imported.GetType() != config.GetType())
			throw new NotSupportedException("Expected Configuration Type " + config.GetType().Name + ", got " + imported.GetType().Name);

		//Actually import config:
		config.CloneFrom(imported);
	}

	#endregion IDataProvider<XmlWriter,XmlReader> Members

	internal bool AddChild(AbsMPZNodeDM node)
	{
		this._mpzRootNode.AddChild(node);
		// Always returns true; failures inside AddChild surface as exceptions, not as false.
		return true;
	}

	internal void SetRoot(MPZRootNodeDM newRoot)
	{
		this._mpzRootNode = newRoot;
	}

	public MPZRootNodeDM GetRoot()
	{
		return this._mpzRootNode;
	}

	#region IErrorHandler members

	/// <summary>
	/// Opens a file and writes the supplied lines to it.
	/// </summary>
	/// <remarks>
	/// Catches all exceptions internally and reports them to the <see cref="ErrorHandler"/>.
	/// </remarks>
	public void WriteLogFileAsText(string fullFileName, params string[] lines)
	{
		// Checked outside the try so a null array throws to the caller instead of being reported
		// to the ErrorHandler.
		if (lines == null)
			throw new ArgumentNullException(nameof(lines), "Parameter cannot be null.");

		try
		{
			this.WriteLines(fullFileName, lines);
		}
		catch (IOException ex)
		{
			this.ErrorHandler.ReportIOException(ex);
		}
		catch (ObjectDisposedException ex)
		{
			this.ErrorHandler.ReportObjectDisposedException(ex);
		}
		catch (Exception ex)
		{
			this.ErrorHandler.ReportGeneralException(ex);
		}
	}

	public required ErrorHandler ErrorHandler { get; init; }

	protected virtual void WriteLines(string fullFileName, params string[] lines)
	{
		// StreamWriter overwrites an existing file rather than appending.
		using var wr = new StreamWriter(fullFileName);
		foreach (string line in lines)
		{
			wr.WriteLine(line);
		}
	}

	#endregion IErrorHandler members

	/// <inheritdoc />
	public BatchRuleDM ImportBatchRuleDM(IDataReader<XmlReader> reader, string path)
	{
		return reader.ImportBatchRuleDM(path);
	}

	/// <inheritdoc />
	public void ExportTaskNode(IDataWriter<XmlWriter> writer, string fullFileName, AbsTaskNodeDM dataModel)
	{
		writer.ExportTaskNode(dataModel, fullFileName);
	}

	/// <inheritdoc />
	public void ExportTaskGroup(IDataWriter<XmlWriter> writer, string pathToXml, AbsTaskGroupDM groupVMDataModel)
	{
		writer.ExportTaskGroup(groupVMDataModel, pathToXml);
	}
}
