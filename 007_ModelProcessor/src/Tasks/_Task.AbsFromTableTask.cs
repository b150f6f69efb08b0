using CyraRel.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks;

/// <summary>
/// Class for task, that reads from table
/// </summary>
public abstract class AbsFromTableTaskDM : AbsTaskDM
{
	#region Properties
	/// <summary>
	/// Cell Informations to gather values from
	/// </summary>
	[field: GTXmlField("ReadFromTableCells")]
	public ObservableCollection<RegexValueTriple> TableCells { get; set; } = [];

	/// <summary>
	/// If true the action is only done in the current sheet, not in the entire workbook
	/// </summary>
	[field: GTXmlField("SearchCurrentSheetOnly")]
	public bool SearchCurrentSheetOnly { get; set; }
	#endregion Properties

	#region Methodes
	#region Public Methodes

	/// <inheritdoc/>
	public override void CloneFrom(object instance)
	{
		// The cast throws InvalidCastException when the instance is not an AbsFromTableTaskDM, so
		// callers must pass a matching type.
		AbsFromTableTaskDM taskDM = (AbsFromTableTaskDM)instance;
		base.CloneFrom(taskDM);
		// Each cell is cloned into a new collection, so editing cells on the copy never changes
		// the source task.
		TableCells = new ObservableCollection<RegexValueTriple>(
			taskDM.TableCells.Select(x => x.Clone()));
		SearchCurrentSheetOnly = taskDM.SearchCurrentSheetOnly;
	}


	/// <summary>
	/// Determines whether the specified <see cref="AbsFromTableTaskDM"/> is equal to the current <see cref="AbsFromTableTaskDM"/>
	/// </summary>
	/// <param name="other"> The <see cref="AbsFromTableTaskDM"/> to compare with the current
	/// <see cref="AbsFromTableTaskDM"/></param>
	/// <returns><see langword="true"/> if the specified object is equal to the current <see cref="AbsFromTableTaskDM"/>
	/// <see langword="false"/> otherwise</returns>
	public bool Equals(AbsFromTableTaskDM other)
	{
		if (other is null)
		{
			return false;
		}
		// Cells are compared in order, so the same cells in a different order count as not equal.
		return ReferenceEquals(this, other) ||
				(base.Equals(other) &&
				TableCells.SequenceEqual(other.TableCells) &&
				SearchCurrentSheetOnly.Equals(other.SearchCurrentSheetOnly));
	}

	/// <inheritdoc/>
	public override string ToString()
	{
		// With no table cells the joined list is empty and the text reads "From Table Cells , in
		// current sheet only: ...".
		return $"{base.ToString()} - From Table Cells " +
			$"{string.Join(',', TableCells.Select(x => x.ToString()))}, in current sheet only: {SearchCurrentSheetOnly}";
	}
	#endregion Public Methodes
	#endregion Methodes
}
