using System;
using CyraRel.Attributes;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks;

/// <summary>
/// Base of every node of a task list (tasks and task groups): the user's description, whether the
/// node is switched off, and the filter that decides for which models it runs.
/// </summary>
public abstract class AbsTaskNodeDM : AbsNode<AbsTaskNodeDM>, IDeepCopyable<AbsTaskNodeDM>, ICloneable
{
    [GTXmlField("Description")]
    private string _description = "";

    [GTXmlField("Disabled")]
    private bool _disabled;

    [GTXmlField("Filter")]
    private MPZFilterDM? _filter;

    public string Description
    {
        get => _description;
        set => _description = value ?? "";
    }

    /// <summary>
    /// A disabled node is kept in the list but not executed.
    /// </summary>
    public bool Disabled
    {
        get => _disabled;
        set => _disabled = value;
    }

    /// <summary>
    /// The filter the model must pass for the node to run; null runs it for every model.
    /// </summary>
    public MPZFilterDM? Filter
    {
        get => _filter;
        set => _filter = value;
    }

    /// <summary>
    /// Whether the node can be given a filter.
    /// </summary>
    public virtual bool HasFilter => true;

    public abstract AbsTaskNodeDM Clone();

    object ICloneable.Clone() => Clone();

    public override void CloneFrom(object instance)
    {
        var node = (AbsTaskNodeDM)instance;
        base.CloneFrom(node);
        _description = node._description;
        _disabled = node._disabled;
        _filter = node._filter?.Clone();
    }

    public bool Equals(AbsTaskNodeDM? other) =>
        other is not null && _description == other._description && _disabled == other._disabled &&
        Equals(_filter, other._filter);

    public override bool Equals(object? obj) =>
        ReferenceEquals(this, obj) || obj is AbsTaskNodeDM other && other.GetType() == GetType() && Equals(other);

    public override int GetHashCode() => HashCode.Combine(GetType(), _description, _disabled);

    public override string ToString() =>
        $"{GetType().Name} (\"{_description}\"{(_disabled ? ", disabled" : "")}{(_filter is null ? "" : $", filter {_filter.FileName}")})";
}
