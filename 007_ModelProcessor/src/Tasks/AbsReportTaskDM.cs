using CyraRel.Attributes;

namespace ModelProcessor.Tasks;

/// <summary>
/// Task to create a report
/// </summary>
public abstract class AbsReportTaskDM : AbsTaskDM
{
	#region Properties

	/// <summary>
	/// The name of the report
	/// </summary>
	[field: GTXmlField("ReportName")]
	public string ReportName { get; set; }= "";
	#endregion Properties

	#region Methodes
	#region Public Methodes

	/// <inheritdoc/>
	public override void CloneFrom(object instance)
	{
		// The cast throws when the instance is not an AbsReportTaskDM.
		AbsReportTaskDM taskBase = (AbsReportTaskDM)instance;
		base.CloneFrom(taskBase);
		ReportName = taskBase.ReportName;
	}

	/// <summary>
	/// Determines whether the specified <see cref="AbsReportTaskDM"/> is equal to the current <see cref="AbsReportTaskDM"/>
	/// </summary>
	/// <param name="other"> The <see cref="AbsReportTaskDM"/> to compare with the current <see cref="AbsReportTaskDM"/></param>
	/// <returns><see langword="true"/> if the specified object is equal to the current <see cref="AbsReportTaskDM"/>, <see langword="false"/> otherwise</returns>
	public bool Equals(AbsReportTaskDM? other)
	{
		if (other == null)
		{
			return false;
		}
		// ReportName is assumed non-null; a null name on this instance throws
		// NullReferenceException. The comparison is ordinal and case-sensitive.
		return ReferenceEquals(this, other) ||
				(base.Equals(other) &&
				ReportName.Equals(other.ReportName));
	}

	/// <inheritdoc/>
	public override string ToString()
	{
		return base.ToString() + " - Report Task (to " + ReportName + ")";
	}

	#endregion Public Methodes
	#endregion Methodes
}
