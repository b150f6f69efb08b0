using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks;

/// <summary>
/// Base of the task list nodes that hold tasks: the head, body, foot and resources of a list and
/// the task groups inside them.
/// </summary>
public abstract class AbsTaskGroupDM : AbsTaskNodeDM
{
    [GTXmlField("Children")]
    private ObservableCollection<AbsTaskNodeDM> _children = [];

    public override ObservableCollection<AbsTaskNodeDM> Children => _children;

    internal override bool IsLeaf => false;

    /// <summary>
    /// Appends the node to the group.
    /// </summary>
    public void AddChild(AbsTaskNodeDM child)
    {
        _children.Add(child);
        child.Parent = this;
    }

    public override void CloneFrom(object instance)
    {
        base.CloneFrom(instance);
        var group = (AbsTaskGroupDM)instance;
        _children = [];
        foreach (var child in group._children)
        {
            AddChild(child.Clone());
        }
    }

    public bool Equals(AbsTaskGroupDM? other) => base.Equals(other) && _children.SequenceEqual(other!._children);

    public override bool Equals(object? obj) =>
        ReferenceEquals(this, obj) || obj is AbsTaskGroupDM other && other.GetType() == GetType() && Equals(other);

    public override int GetHashCode() => base.GetHashCode();

    public override string ToString() => $"{base.ToString()} [{string.Join(", ", _children)}]";
}
