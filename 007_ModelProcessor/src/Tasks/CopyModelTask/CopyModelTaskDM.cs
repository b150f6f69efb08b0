using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.Concurrent;
using System.Collections.Frozen;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace ModelProcessor.Tasks.CopyModelTask;

[GTXmlType("CopyModel")]
[TaskViewModel(typeof(CopyModelTaskVM))]
[TitleKey("Tasks_CopyModelTask_Title")]
[DescriptionKey("Tasks_CopyModelTask_Description")]
[TaskColor(TaskColor.Changing)]
[Categorized(Category.Model)]
[TaskScope(ModelProcessor.Tasks.Attributes.Scope.Body)]
[Since(2026, 1, 12)]
[HelpKey("mp_Task_CopyModel")]
public sealed class CopyModelTaskDM : AbsTaskDM, IDeepCopyable<CopyModelTaskDM>, IEquatable<CopyModelTaskDM>, ICloneable
{
	[field: GTXmlField("Names")]
	public ObservableCollection<RegexValueTuple> Names { get; set; } = [];
	/// <summary>
	/// Unlike the other tasks, copying defaults to all model kinds, not only solid ones.
	/// </summary>
	[field: GTXmlField("CreoScope")]
	internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

	/// <summary>
	/// Sets all values from the supplied instance into this instance.
	/// Note: Must be implemented in each derived class, as <see cref="AbsTaskDM"/> cannot cast <paramref name="instance"/> properly.
	/// </summary>
	/// <param name="instance"> The other instance to copy from. </param>
	public override void CloneFrom(object instance)
	{
		CopyModelTaskDM other = (CopyModelTaskDM)instance;
		base.CloneFrom(other);

		// Each pattern entry is cloned so editing a copy's patterns never changes the source task.
		Names = new ObservableCollection<RegexValueTuple>(other.Names.Select(n => n.Clone()));
	}

	/// <summary>
	/// Creates a full clone of the instance.
	/// </summary>
	/// <returns>A full standalone copy of the instance.</returns>
	public override ModelProcessor.Tasks.AbsTaskNodeDM Clone()
	{
		CopyModelTaskDM cloned = new();
		cloned.CloneFrom(this);
		return cloned;
	}

	CopyModelTaskDM IDeepCopyable<CopyModelTaskDM>.Clone()
	{
		return (CopyModelTaskDM)Clone();
	}

	public bool Equals(CopyModelTaskDM? other)
	{
		if (other is null) return false;
		if (ReferenceEquals(this, other)) return true;
		// Same patterns in a different order make unequal tasks.
		return
			base.Equals(other) &&
			// Sequence in list is relevant
			Names.SequenceEqual(other.Names);
	}

	public override bool Equals(object? obj) =>
		ReferenceEquals(this, obj) || (obj is CopyModelTaskDM data && Equals(data));

	/// <summary>
	/// Makes a readable string out of this task rule.
	/// </summary>
	/// <returns> String containing the name of the rule and the model names to copy. </returns>
	public override string ToString() => $"{base.ToString()} - Copy Models {string.Join(", ", Names.Select(n => n.ToString()))}";
}
