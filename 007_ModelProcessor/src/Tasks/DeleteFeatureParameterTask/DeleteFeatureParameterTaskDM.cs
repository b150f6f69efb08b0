using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.EditParameterTask;
using ModelProcessor.Tasks.ReportParameterTask;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.DeleteFeatureParameterTask;

/// <summary>
/// Data model for a task that deletes a parameter in the feature scope.
/// It is not possible to set the value of a parameter.
/// </summary>
[Since(2024, 10, 24), TitleKey("Tasks_DeleteFeatureParameterTask_Title"), DescriptionKey("Tasks_DeleteFeatureParameterTask_Description"),
	HelpKey("mp_Task_DelFeatureParam"), GTXmlType("DeleteFeatureParameter"), TaskViewModel(typeof(DeleteFeatureParameterTaskVM)),
	TaskScope(Scope.Body), Categorized(Category.Parameter), TaskColor(TaskColor.Removing)]
public sealed class DeleteFeatureParameterTaskDM : AbsTaskWithFeatureFilterDM, IDeepCopyable<DeleteFeatureParameterTaskDM>,
	ICloneable, IEquatable<DeleteFeatureParameterTaskDM>
{
	/// <summary>
	/// All creo model kinds that can be selected for this task.
	/// </summary>
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
		new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

	/// <inheritdoc />
	public override DeleteFeatureParameterTaskDM Clone()
	{
		// The instance is created empty and filled by CloneFrom, so every copy path shares one set
		// of copy rules.
		var clone = new DeleteFeatureParameterTaskDM();
		clone.CloneFrom(this);
		return clone;
	}

	/// <summary>
	/// Specifies the behavior for searching parameters in the current model or instance data.
	/// </summary>
	[field: GTXmlField("SearchIn")]
	public SearchIn SearchIn { get; set; }

	/// <summary>
	/// Gets the collection of parameters associated with this instance.
	/// </summary>
	[field: GTXmlField("Parameters")]
	public List<ParameterNameDM> Parameters { get; set; } = [];

	/// <summary>
	/// Gets or sets a value indicating whether the parameters are deleted from the generic.
	/// </summary>
	[field: GTXmlField("DeleteFromGeneric")]
	public bool DeleteFromGeneric { get; set; }

	/// <summary>
	/// Determines whether deletion operations are restricted to items configured within a family table.
	/// </summary>
	[field: GTXmlField("DeleteOnlyInFamilyTable")]
	public bool DeleteOnlyInFamilyTable { get; set; }

	/// <summary>
	/// Both interface Clone methods route to the public Clone, so they behave the same.
	/// </summary>
	DeleteFeatureParameterTaskDM IDeepCopyable<DeleteFeatureParameterTaskDM>.Clone() => Clone();

	object ICloneable.Clone() => Clone();

	/// <inheritdoc />
	public override void CloneFrom(object instance)
	{
		// The source must be a DeleteFeatureParameterTaskDM; any other type throws
		// InvalidCastException before anything is copied.
		var @in = (DeleteFeatureParameterTaskDM)instance;
		base.CloneFrom(@in);

		DeleteFromGeneric = @in.DeleteFromGeneric;
		SearchIn = @in.SearchIn;
		DeleteOnlyInFamilyTable = @in.DeleteOnlyInFamilyTable;
		// The source's Parameters must be set, because Select on a null list throws. Each entry is
		// cloned into a new list that the copy owns.
		Parameters = @in.Parameters.Select(p => p.Clone()).ToList();
	}

	/// <inheritdoc />
	public bool Equals(DeleteFeatureParameterTaskDM? other)
	{
		if (other is null)
		{
			return false;
		}

		if (ReferenceEquals(this, other))
		{
			return true;
		}

		// Parameters are compared in order, so the same names in a different order make two tasks
		// unequal.
		return base.Equals(other)
		       && Parameters.SequenceEqual(other.Parameters)
		       && DeleteFromGeneric == other.DeleteFromGeneric
		       && SearchIn == other.SearchIn
		       && DeleteOnlyInFamilyTable == other.DeleteOnlyInFamilyTable;
	}

	/// <inheritdoc />
	public override bool Equals(object? obj)
	{
		return ReferenceEquals(this, obj) || (obj is DeleteFeatureParameterTaskDM other && Equals(other));
	}

	/// <inheritdoc />
	public override string ToString()
	{
		// Only SearchIn and the two flags are printed, not the parameter names, so tasks with
		// different parameters can print the same text.
		return $"{base.ToString()} - Delete Feature Parameters by {SearchIn}." +
			$" Options: [{DeleteFromGeneric} {DeleteOnlyInFamilyTable}]";
	}
}
