/*
 * Holds the task that adds a cross section: the new section's name and type, the plane as a
 * RegexValue pattern and the offset as text. Its default scope is limited to the solid model
 * kinds. CloneFrom copies these fields after the inherited ones and calls Clone on PlaneName
 * rather than copying its reference. Equals and ToString work through the same field list.
 */
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.AddCrossSectionTask;

/// <summary>
/// Adds a cross section of the given name and type through a plane of the model.
/// </summary>
[GTXmlType("AddCrossSection")]
[Categorized(Category.CrossSection)]
[TaskColor(TaskColor.Adding)]
[TaskViewModel(typeof(AddCrossSectionTaskVM))]
[TitleKey("Tasks_AddCrossSectionTask_Title")]
[DescriptionKey("Tasks_AddCrossSectionTask_Description")]
[TaskScope(Scope.Body)]
public sealed class AddCrossSectionTaskDM : AbsTaskDM, IDeepCopyable<AddCrossSectionTaskDM>, IEquatable<AddCrossSectionTaskDM>
{
    /// <summary>
    /// Starts with the kinds AllSolidCreoModelKinds yields rather than every kind, and is written
    /// to XML as CreoScope.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
        new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

    /// <summary>
    /// The name of the new cross section.
    /// </summary>
    [field: GTXmlField("NewName")]
    public string NewName { get; set; } = "";

    /// <summary>
    /// Not initialised, so a new task starts with the enum's default value, its zero member.
    /// </summary>
    [field: GTXmlField("NewType")]
    public NewCrossSectionType NewType { get; set; }

    /// <summary>
    /// The plane the cross section goes through.
    /// </summary>
    [field: GTXmlField("PlaneName")]
    public RegexValue PlaneName { get; set; } = new();

    /// <summary>
    /// The offset of the cross section from the plane.
    /// </summary>
    [field: GTXmlField("Distance")]
    public string Distance { get; set; } = "";

    public override void CloneFrom(object instance)
    {
        var other = (AddCrossSectionTaskDM)instance;
        base.CloneFrom(other);
        NewName = other.NewName;
        NewType = other.NewType;
        // PlaneName is the only reference-type field cloned; the string and enum fields are
        // assigned directly.
        PlaneName = other.PlaneName.Clone();
        Distance = other.Distance;
    }

    /// <summary>
    /// Returns the base type, so the explicit IDeepCopyable implementation has to cast. That cast
    /// cannot fail, because result is always an AddCrossSectionTaskDM.
    /// </summary>
    public override AbsTaskNodeDM Clone()
    {
        var result = new AddCrossSectionTaskDM();
        result.CloneFrom(this);
        return result;
    }

    AddCrossSectionTaskDM IDeepCopyable<AddCrossSectionTaskDM>.Clone() => (AddCrossSectionTaskDM)Clone();

    public bool Equals(AddCrossSectionTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // Distance is compared as text, so "5" and "5.0" count as different offsets even if they
        // mean the same distance.
        return base.Equals(other) &&
               NewName == other.NewName &&
               NewType == other.NewType &&
               PlaneName.Equals(other.PlaneName) &&
               Distance == other.Distance;
    }

    public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is AddCrossSectionTaskDM other && Equals(other);

    public override string ToString() => $"{base.ToString()} - Add {NewType} cross section {NewName} through {PlaneName} at {Distance}";
}
