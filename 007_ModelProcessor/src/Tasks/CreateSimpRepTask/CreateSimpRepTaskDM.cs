using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using MTE.FeatureTemplate;
using MTE.MTEData;
using System;
using System.Collections.Concurrent;
using System.Collections.Frozen;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace ModelProcessor.Tasks.CreateSimpRepTask;

/// <summary>
/// The XML type name is persisted with saved tasks; renaming it stops existing files from loading
/// as this task.
/// </summary>
[GTXmlType("CreateSimpRep")]
[TaskViewModel(typeof(CreateSimpRepTaskVM))]
[TitleKey("Tasks_CreateSimpRepTask_Title")]
[DescriptionKey("Tasks_CreateSimpRepTask_Description")]
[TaskColor(TaskColor.Adding)]
[Categorized(Category.SimpRep)]
[TaskScope(ModelProcessor.Tasks.Attributes.Scope.Body)]
[HelpKey("mp_Task_CreateSimplRepres")]
[Since(2024, 11, 19)]
public sealed class CreateSimpRepTaskDM : AbsTaskDM, IDeepCopyable<CreateSimpRepTaskDM>, IEquatable<CreateSimpRepTaskDM>, ICloneable
{
	[field: GTXmlField("Type")]
    public SimpRepType Type { get; set; }
    /// <summary>
    /// Defaults to all solid model kinds, so a new task applies to every solid kind until the user
    /// narrows it.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

    [field: GTXmlField("Name")]
    public string Name { get; set; } = "";

	/// <summary>
	/// Sets all values from the supplied instance into this instance.
	/// Note: Must be implemented in each derived class, as <see cref="AbsTaskDM"/> cannot cast <paramref name="instance"/> properly.
	/// </summary>
	/// <param name="instance"> The other instance to copy from. </param>
	public override void CloneFrom(object instance)
    {
        // Throws InvalidCastException when given any other task type; callers must pass the same
        // concrete type.
        CreateSimpRepTaskDM other = (CreateSimpRepTaskDM)instance;
        // Base state is copied first so the task-specific fields below are set on top of it.
        base.CloneFrom(other);

        Name = other.Name;
        Type = other.Type;
    }

    /// <summary>
    /// Creates a full clone of the instance.
    /// </summary>
    /// <returns>A full standalone copy of the instance.</returns>
    public override ModelProcessor.Tasks.AbsTaskNodeDM Clone()
    {
        // Cloning goes through CloneFrom so copy logic lives in one place and new fields only need
        // adding there.
        CreateSimpRepTaskDM cloned = new();
        cloned.CloneFrom(this);
        return cloned;
    }

    /// <summary>
    /// Explicit implementation gives typed deep copies without a second copy path; the cast always
    /// holds because Clone creates this type.
    /// </summary>
    CreateSimpRepTaskDM IDeepCopyable<CreateSimpRepTaskDM>.Clone()
    {
        return (CreateSimpRepTaskDM)Clone();
    }

	public bool Equals(CreateSimpRepTaskDM? other)
	{
		if (other is null) return false;
		if (ReferenceEquals(this, other)) return true;
		// Name is compared with ordinal, case-sensitive equality, so names differing only in case
		// count as different tasks.
		return
			base.Equals(other) &&
			this.Name.Equals(other.Name) && 
			this.Type.Equals(other.Type);
	}

    public override bool Equals(object? obj) =>
        ReferenceEquals(this, obj) || (obj is CreateSimpRepTaskDM data && Equals(data));

    /// <summary>
    /// Makes a readable string out of this task rule.
    /// </summary>
    /// <returns> String containing the name of the rule and the name and type of the simplified representation. </returns>
    public override string ToString() => $"{base.ToString()} - Create Simplified Representation {this.Name} ({this.Type})";
}
