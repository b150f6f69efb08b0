using System.Collections.ObjectModel;
using System.Linq;
using ModelProcessor.CommonSource;

namespace ModelProcessor.Tasks;

/// <summary>
/// Base of every task (a leaf of a task list): the kinds of CAD models it runs on.
/// </summary>
public abstract class AbsTaskDM : AbsTaskNodeDM
{
    private ObservableCollection<CreoModelTypes> _creoModelScope =
        new(CreoModelKindExtensions.AllCreoModelKinds().Select(kind => new CreoModelTypes(kind)));

    /// <summary>
    /// The model kinds the task runs on, every kind unless a task says otherwise. Tasks that save
    /// their scope override this with a serialized field.
    /// </summary>
    internal virtual ObservableCollection<CreoModelTypes> CreoModelScope
    {
        get => _creoModelScope;
        set => _creoModelScope = value;
    }

    internal override bool HasChildren => false;

    internal override bool IsLeaf => true;

    public override bool CanBeDeleted => true;

    public override void CloneFrom(object instance)
    {
        base.CloneFrom(instance);
        var task = (AbsTaskDM)instance;
        CreoModelScope = new ObservableCollection<CreoModelTypes>(task.CreoModelScope.Select(scope => scope.Clone()));
    }

    public bool Equals(AbsTaskDM? other) =>
        base.Equals(other) && CreoModelScope.SequenceEqual(other!.CreoModelScope);

    public override bool Equals(object? obj) =>
        ReferenceEquals(this, obj) || obj is AbsTaskDM other && other.GetType() == GetType() && Equals(other);

    public override int GetHashCode() => base.GetHashCode();
}
