/*
 * Holds the settings of a task that activates a server picked by a RegexValue pattern, with
 * cloning, equality and a text form. Unlike tasks scoped to the body only, it may sit in the
 * header, body or footer scope. Clone builds an empty instance and fills it through CloneFrom.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetServerActiveTask;

/// <summary>
/// Makes the Windchill server whose name matches Server the active one.
/// </summary>
[GTXmlType("SetServerActive")]
[Categorized(Category.Windchill)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(SetServerActiveTaskVM))]
[TitleKey("Tasks_SetServerActiveTask_Title")]
[DescriptionKey("Tasks_SetServerActiveTask_Description")]
[TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
public sealed class SetServerActiveTaskDM : AbsTaskDM, IDeepCopyable<SetServerActiveTaskDM>, IEquatable<SetServerActiveTaskDM>
{
    /// <summary>
    /// The default scope uses AllCreoModelKinds, one CreoModelTypes per kind returned, not just the
    /// solid kinds.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

    [field: GTXmlField("Server")]
    public RegexValue Server { get; set; } = new();

    /// <summary>
    /// Casts first, so another task type throws InvalidCastException before base.CloneFrom runs.
    /// </summary>
    public override void CloneFrom(object instance)
    {
        var other = (SetServerActiveTaskDM)instance;
        base.CloneFrom(other);
        Server = other.Server.Clone();
    }

    public override AbsTaskNodeDM Clone()
    {
        var clone = new SetServerActiveTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    SetServerActiveTaskDM IDeepCopyable<SetServerActiveTaskDM>.Clone() => (SetServerActiveTaskDM)Clone();

    public bool Equals(SetServerActiveTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;
        return base.Equals(other)
            && Server.Equals(other.Server);
    }

    public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetServerActiveTaskDM other && Equals(other);

    /// <summary>
    /// Yields the base text, then " - Set Server ", Server's text and " active".
    /// </summary>
    public override string ToString() => $"{base.ToString()} - Set Server {Server} active";
}
