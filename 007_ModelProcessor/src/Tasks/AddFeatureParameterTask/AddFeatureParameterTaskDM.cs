/*
 * Data model of the task that adds parameters to features passing the feature filter. It holds
 * three flags and a parameter list, each serialized under its GTXmlField name. CloneFrom copies
 * base state first, then the flags, then a new list of cloned parameters. Clone builds an empty
 * instance and runs CloneFrom on it. Equals compares base state, the flags and the parameter list
 * in order.
 */
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.AddParameterTask;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.AddFeatureParameterTask;

/// <summary>
/// Adds the parameters to every feature the feature filter lets through.
/// </summary>
[GTXmlType("AddFeatureParameter")]
[Categorized(Category.Parameter)]
[TaskColor(TaskColor.Adding)]
[TaskViewModel(typeof(AddFeatureParameterTaskVM))]
[TitleKey("Tasks_AddFeatureParameterTask_Title")]
[DescriptionKey("Tasks_AddFeatureParameterTask_Description")]
[TaskScope(Scope.Body)]
public sealed class AddFeatureParameterTaskDM : AbsTaskWithFeatureFilterDM, IDeepCopyable<AddFeatureParameterTaskDM>, IEquatable<AddFeatureParameterTaskDM>
{
    /// <summary>
    /// Defaults to one CreoModelTypes entry per kind that AllSolidCreoModelKinds returns. The
    /// [field:] target puts the XML name on the property's backing field.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
        new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

    [field: GTXmlField("ReplaceDescription")]
    public bool ReplaceDescription { get; set; }

    [field: GTXmlField("ReplaceDesignated")]
    public bool ReplaceDesignated { get; set; }

    [field: GTXmlField("AddToFamilyTable")]
    public bool AddToFamilyTable { get; set; }

    [field: GTXmlField("Parameters")]
    public ObservableCollection<ParameterDM> Parameters { get; set; } = [];

    public override void CloneFrom(object instance)
    {
        // A wrong argument type throws InvalidCastException here, before any member is copied.
        var other = (AddFeatureParameterTaskDM)instance;
        // Base state is copied first, so the following lines only set this class's own members.
        base.CloneFrom(other);
        ReplaceDescription = other.ReplaceDescription;
        ReplaceDesignated = other.ReplaceDesignated;
        AddToFamilyTable = other.AddToFamilyTable;
        // The copy gets its own collection, filled with each ParameterDM's Clone result, so adding
        // or removing parameters on the copy leaves the source list as it was.
        Parameters = new(other.Parameters.Select(p => p.Clone()));
    }

    /// <summary>
    /// The return type narrows to this class, so callers need no cast.
    /// </summary>
    public override AddFeatureParameterTaskDM Clone()
    {
        var result = new AddFeatureParameterTaskDM();
        result.CloneFrom(this);
        return result;
    }

    public bool Equals(AddFeatureParameterTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // SequenceEqual compares Parameters position by position, so lists [A, B] and [B, A] are
        // unequal even though they hold the same entries.
        return base.Equals(other) &&
               ReplaceDescription == other.ReplaceDescription &&
               ReplaceDesignated == other.ReplaceDesignated &&
               AddToFamilyTable == other.AddToFamilyTable &&
               Parameters.SequenceEqual(other.Parameters);
    }

    public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is AddFeatureParameterTaskDM other && Equals(other);

    public override string ToString() =>
        $"{base.ToString()} - Add feature parameters ({AddToFamilyTable} {ReplaceDescription} {ReplaceDesignated} {string.Join(",", Parameters)})";
}
