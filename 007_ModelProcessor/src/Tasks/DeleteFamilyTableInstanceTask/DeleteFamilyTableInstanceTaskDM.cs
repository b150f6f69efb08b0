using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.DeleteFamilyTableInstanceTask;

/// <summary>
/// A class, holding all data needed for a delete family table task. It deletes specific instances of a part
/// or assembly based on a specified list of regular expressions.
/// </summary>
[Since(2024, 3, 25), TitleKey("Tasks_DeleteFamilyTableInstanceTask_Title"), DescriptionKey("Tasks_DeleteFamilyTableInstanceTask_Description"),
	HelpKey("mp_Task_delInstances"), GTXmlType("DeleteFamilyTableInstance"), TaskViewModel(typeof(DeleteFamilyTableInstanceTaskVM)),
	TaskScope(Scope.Body), Categorized(Category.FamilyTable), TaskColor(TaskColor.Removing)]
public sealed class DeleteFamilyTableInstanceTaskDM : AbsTaskDM, IDeepCopyable<DeleteFamilyTableInstanceTaskDM>,
	ICloneable, IEquatable<DeleteFamilyTableInstanceTaskDM>
{
	/// <summary>
	/// Gets or sets the creo model kind that is specified in the task.
	/// </summary>
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
		new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

	/// <summary>
	/// Gets the collection of instances associated with the current family table. Patterns read
	/// from a task saved in the legacy format move into it on first access.
	/// </summary>
	[field: GTXmlField("InstanceNames")]
	public ObservableCollection<RegexValue> Instances
	{
		get
		{
			foreach (var legacy in _legacyInstances)
				field.Add(legacy.Name);
			_legacyInstances.Clear();
			return field;
		}
		set;
	} = [];

	/// <summary>
	/// Gets or sets the legacy list of family table instances to delete. This property is
	/// obsolete and should be replaced by a newer API for accessing family table instances.
	/// </summary>
	[GTXmlField("Instances"), Obsolete("Legacy Field")]
	private List<LegacyInstances> _legacyInstances = [];

	#region Cloning

	/// <inheritdoc/>
	public override DeleteFamilyTableInstanceTaskDM Clone()
	{
		// The instance is created empty and filled by CloneFrom, so every copy path shares one set
		// of copy rules.
		var clone = new DeleteFamilyTableInstanceTaskDM();
		clone.CloneFrom(this);
		return clone;
	}

	/// <summary>
	/// Both interface Clone methods route to the public Clone, so all three return the same kind of
	/// copy.
	/// </summary>
	DeleteFamilyTableInstanceTaskDM IDeepCopyable<DeleteFamilyTableInstanceTaskDM>.Clone() => Clone();

	object ICloneable.Clone() => Clone();

	/// <inheritdoc/>
	public override void CloneFrom(object instance)
	{
		// The source must be a DeleteFamilyTableInstanceTaskDM; any other type throws
		// InvalidCastException before anything is copied.
		var @in = (DeleteFamilyTableInstanceTaskDM)instance;
		// Base state is copied first, then the instance patterns are cloned into a new collection
		// owned by the copy.
		base.CloneFrom(@in);

		// Make copies
		Instances = new ObservableCollection<RegexValue>(@in.Instances.Select(p => p.Clone()));
	}

	/// <inheritdoc />
	public bool Equals(DeleteFamilyTableInstanceTaskDM? other)
	{
		if (other is null)
		{
			return false;
		}

		if (ReferenceEquals(this, other))
		{
			return true;
		}

		// Only Instances counts here, compared in order. The legacy list is neither copied nor
		// compared, as reading Instances has moved it there.
		return base.Equals(other)
			&& Instances.SequenceEqual(other.Instances);
	}

	/// <inheritdoc />
	public override bool Equals(object? obj)
	{
		// A null or a different type yields false; the reference check skips the field comparison
		// when an instance is compared with itself.
		return ReferenceEquals(this, obj) || (obj is DeleteFamilyTableInstanceTaskDM other && Equals(other));
	}

	#endregion

	#region Stringification

	/// <inheritdoc />
	public override string ToString()
	{
		// Each pattern prints through its own ToString, unlike the relations task, which uses
		// ValueNoChange. An empty list leaves nothing after the colon.
		return base.ToString() + " - Delete Family Table Instances: "
			   + string.Join(", ", Instances);
	}

	#endregion
}

/// <summary>
/// Legacy helper class to retain support for task version prior to 2024.3.0 and their deprecated
/// methods.
/// </summary>
[GTXmlType("FamilyTableInstance"), Obsolete("Legacy Class")]
internal sealed class LegacyInstances
{
	#region XML-Serialized Fields

	/// <summary>
	/// The regular expression used to match rules against instance names.
	/// </summary>
	[GTXmlField("Name")]
	private RegexValue _name = new();

	internal RegexValue Name => _name;

	/// <summary>
	/// Initializes a new instance of the <see cref="LegacyInstances" /> class.
	/// </summary>
	public LegacyInstances() { }

	#endregion
}
