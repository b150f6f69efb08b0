using ModelProcessor.CommonSource;
using ModelProcessorControls.Translator;
using CyraRel.Attributes;
using ModelProcessorControls;
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.ReportDefinitionTask.FileFormats;
using ModelProcessor.CommonSource.AbsFileFormats;

namespace ModelProcessor.Tasks;

/// <summary>
/// Task to fill Report Definition Challenge in Creo Parametric
/// </summary>
public abstract class AbsReportDefinitionTaskDM : AbsTaskDM
{
	#region Properties

	/// <summary>
	/// What output format should be created
	/// </summary>
	[field: GTXmlField("Format")]
	public AbsFileFormatDM FileFormat { get; set; } = new CSVFileFormatDM();

	/// <summary>
	/// The file name of the report
	/// </summary>
	[field: GTXmlField("ReportFileName")]
	public string ReportFileName { get; set; } = "";

	/// <summary>
	/// The Report Name in the report definition challenge session
	/// </summary>
	[field: GTXmlField("ReportName")]
	public string ReportName { get; set; } = GTLangUtil.GetTranslation("Tasks_ReportDefinitionTask_DefaultReportTitle");

	/// <summary>
	/// Should the report be opened after generating it
	/// </summary>
	[field: GTXmlField("OpenReportAfterExecute")]
	public bool OpenReportAfterExecute { get; set; }

	/// <summary>
	/// Where to save the report (can differ after Model or Assembly)
	/// </summary>
	[field: GTXmlField("SaveTo")]
	public ReportDefinitionTask.SaveTo SaveReportTo { get; set; }
	#endregion Properties

	#region Methodes
	#region Public Methodes

	/// <inheritdoc/>
	public override void CloneFrom(object instance)
	{
		// The cast throws when the instance is not an AbsReportDefinitionTaskDM.
		AbsReportDefinitionTaskDM reportDefinitionTask = (AbsReportDefinitionTaskDM)instance;
		// The format is cloned rather than shared, so changing the copy's format settings leaves
		// the source untouched.
		FileFormat = reportDefinitionTask.FileFormat.Clone();
		ReportFileName = reportDefinitionTask.ReportFileName;
		ReportName = reportDefinitionTask.ReportName;
		SaveReportTo = reportDefinitionTask.SaveReportTo;
		OpenReportAfterExecute = reportDefinitionTask.OpenReportAfterExecute;
		// The base copy runs last, so any property the base class also sets would overwrite the
		// values copied above; keep that in mind when moving shared properties into the base.
		base.CloneFrom(reportDefinitionTask);
	}

	/// <summary>
	/// Determines whether the specified <see cref="AbsReportDefinitionTaskDM"/> is equal to the current <see cref="AbsReportDefinitionTaskDM"/>
	/// </summary>
	/// <param name="other"> The <see cref="AbsReportDefinitionTaskDM"/> to compare with the current <see cref="AbsReportDefinitionTaskDM"/></param>
	/// <returns><see langword="true"/> if the specified object is equal to the current <see cref="AbsReportDefinitionTaskDM"/>, <see langword="false"/> otherwise</returns>
	public bool Equals(AbsReportDefinitionTaskDM? other)
	{
		if (other is null)
		{
			return false;
		}
		// FileFormat is assumed non-null here; a null format throws NullReferenceException instead
		// of returning false.
		return ReferenceEquals(this, other) ||
				(base.Equals(other) &&
				ReportFileName == other.ReportFileName &&
				FileFormat.Equals(other.FileFormat) &&
				OpenReportAfterExecute == other.OpenReportAfterExecute &&
				ReportName == other.ReportName &&
				SaveReportTo == other.SaveReportTo);
	}

	/// <inheritdoc/>
	public override string ToString()
	{
		// The final value is the bare OpenReportAfterExecute flag, printed as True or False
		// without a label.
		return $"{base.ToString()} Report Definition \"{ReportName}\" (Save to {SaveReportTo}) " +
			$"in file \"{ReportFileName}\" with Format: {FileFormat}, {OpenReportAfterExecute}";
	}

	/// <summary>
	/// Report definition tasks start with an empty model scope, and only this assembly can change
	/// it.
	/// </summary>
	internal sealed override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [];
	#endregion Public Methodes
	#endregion Methodes
}
