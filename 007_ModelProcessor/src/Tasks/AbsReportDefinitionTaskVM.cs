using System.Collections.ObjectModel;
using ModelProcessor.CommonSource.AbsFileFormats;
using ModelProcessor.Tasks.ReportDefinitionTask.FileFormats;
using ReportUtil.Formats;

namespace ModelProcessor.Tasks;

/// <summary>
/// Base of the view models of the report definitions: where and in which format the report is
/// written, and the report format the client fills with the entries the server sends back.
/// </summary>
public abstract class AbsReportDefinitionTaskVM : AbsTaskVM
{
	private readonly AbsReportDefinitionTaskDM _dm;
	private AbsFileFormatVM _fileFormat;

	protected AbsReportDefinitionTaskVM(AbsReportDefinitionTaskDM dm) : base(dm)
	{
		_dm = dm;
		_fileFormat = CreateFileFormatVM(dm.FileFormat);
		// One entry per format the report can be written in; the chosen format stands for its kind.
		FileFormats =
		[
			_fileFormat as CSVFileFormatVM ?? new CSVFileFormatVM(new CSVFileFormatDM()),
			_fileFormat as SQLiteFileFormatVM ?? new SQLiteFileFormatVM(new SQLiteFileFormatDM())
		];
	}

	#region Properties

	public string ReportName
	{
		get => _dm.ReportName;
		set => SetDmProperty(val => _dm.ReportName = val, ReportName, value);
	}

	public string ReportFileName
	{
		get => _dm.ReportFileName;
		set => SetDmProperty(val => _dm.ReportFileName = val, ReportFileName, value);
	}

	public bool OpenReportAfterExecute
	{
		get => _dm.OpenReportAfterExecute;
		set => SetDmProperty(val => _dm.OpenReportAfterExecute = val, OpenReportAfterExecute, value);
	}

	public ReportDefinitionTask.SaveTo SaveReportTo
	{
		get => _dm.SaveReportTo;
		set => SetDmProperty(val => _dm.SaveReportTo = val, SaveReportTo, value);
	}

	/// <summary>
	/// The formats the report can be written in.
	/// </summary>
	public ObservableCollection<AbsFileFormatVM> FileFormats { get; }

	/// <summary>
	/// The format the report is written in; setting it stores the format's data model.
	/// </summary>
	public AbsFileFormatVM FileFormat
	{
		get => _fileFormat;
		set
		{
			if (value is null || ReferenceEquals(value, _fileFormat))
			{
				return;
			}

			_dm.FileFormat = value.DataModel;
			SetProperty(ref _fileFormat, value);
		}
	}

	/// <summary>
	/// Whether the report format writes the model's file name with its entries.
	/// </summary>
	protected abstract bool IncludeFileNameInReportFormat { get; }

	/// <summary>
	/// Whether the report format appends to an existing report file.
	/// </summary>
	protected abstract bool AppendFormat { get; }

	#endregion Properties

	#region Methods

	/// <summary>
	/// The report format of the chosen file format, set up with this definition's options.
	/// </summary>
	public AbsReportFormat CreateReportFormat()
	{
		AbsReportFormat format = CreateReportFormatFromFileFormat((IReportFormat)_fileFormat);
		format.Append = AppendFormat;
		format.IncludeFileNameInReport = IncludeFileNameInReportFormat;
		return format;
	}

	/// <summary>
	/// Builds the report format of the given file format.
	/// </summary>
	protected abstract AbsReportFormat CreateReportFormatFromFileFormat(IReportFormat fileFormat);

	private static AbsFileFormatVM CreateFileFormatVM(AbsFileFormatDM fileFormat) => fileFormat switch
	{
		CSVFileFormatDM csv => new CSVFileFormatVM(csv),
		SQLiteFileFormatDM sqlite => new SQLiteFileFormatVM(sqlite),
		_ => throw new NotSupportedException($"Unknown report file format {fileFormat}")
	};

	#endregion Methods
}
