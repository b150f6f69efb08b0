using System.Collections.Specialized;
using System.Linq;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.CommonSource.Palette;
using ModelProcessor.License;
using ModelProcessorControls.UndoRedo;

namespace ModelProcessor.Tasks.TaskGroup;

/// <summary>
/// Base of the task list nodes that hold tasks (the sections of a task list and the task groups):
/// the children of the data model are kept in step with the child view models, however these are
/// added, removed or moved.
/// </summary>
public abstract class AbsTaskGroupVM : AbsTaskNodeVM
{
    protected AbsTaskGroupVM(AbsTaskGroupDM dm) : base(dm)
    {
        ITaskManager manager = TaskManager.GetInstance();
        foreach (var child in dm.Children)
        {
            child.Parent = dm;
            base.AddAndLinkChild(manager.DataModelToViewModel(child));
        }

        Children.CollectionChanged += OnChildrenCollectionChanged;
    }

    public override AbsTaskGroupDM DataModel => (AbsTaskGroupDM)base.DataModel;

    public override bool IsActionFolder => true;

    /// <summary>
    /// Puts the task or group at the index of this group (at the end for -1).
    /// </summary>
    public override bool AddAndLinkChild(TreeViewItemVM child, int index = -1, bool resolveName = false) =>
        child is AbsTaskNodeVM && base.AddAndLinkChild(child, index, resolveName);

    private void OnChildrenCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        var children = DataModel.Children;
        switch (e.Action)
        {
            case NotifyCollectionChangedAction.Add:
                for (var i = 0; i < e.NewItems!.Count; i++)
                {
                    var task = (AbsTaskNodeVM)e.NewItems[i]!;
                    children.Insert(System.Math.Clamp(e.NewStartingIndex + i, 0, children.Count), task.DataModel);
                    task.DataModel.Parent = DataModel;
                }

                break;
            case NotifyCollectionChangedAction.Remove:
                foreach (var task in e.OldItems!.OfType<AbsTaskNodeVM>())
                {
                    // By reference: data models of equal settings compare equal.
                    var index = children.ToList().FindIndex(c => ReferenceEquals(c, task.DataModel));
                    if (index >= 0)
                    {
                        children.RemoveAt(index);
                    }
                }

                // A removed task changes the project, as DeleteNode expects.
                RaiseUndoRedoEntryCreated(new UndoRedoEntryCreatedEventArgs(new ItemAddedOrRemovedEntry("ItemAddedOrRemoved", string.Empty)));
                break;
            default:
                // Replace, Move and Reset: the data model takes the new order as a whole.
                children.Clear();
                foreach (var task in Children.OfType<AbsTaskNodeVM>())
                {
                    children.Add(task.DataModel);
                    task.DataModel.Parent = DataModel;
                }

                break;
        }
    }

    /// <summary>
    /// Creates a new task of the prototype's type and puts it at the index (at the end for -1).
    /// </summary>
    /// <param name="activateAssignment">Selects the new task.</param>
    public AbsTaskNodeVM AddNewAction(TaskPrototype prototype, int insertAtIndex = -1, bool activateAssignment = false)
    {
        ITaskManager manager = TaskManager.GetInstance();
        var task = manager.DataModelToViewModel(manager.CreateNewDmInstance<AbsTaskNodeDM>(prototype.ElementType));
        AddAndLinkChild(task, insertAtIndex);
        task.RaiseUndoRedoEntryCreated(new UndoRedoEntryCreatedEventArgs(new ItemAddedOrRemovedEntry("ItemAddedOrRemoved", string.Empty)));
        IsExpanded = true;
        if (activateAssignment)
        {
            task.IsSelected = true;
        }

        return task;
    }

    /// <summary>
    /// Index of the child among this group's children.
    /// </summary>
    protected int IndexOf(AbsTaskNodeVM child) => Children.IndexOf(child);

    internal override string GetFullTaskId(AbsTaskNodeVM child)
    {
        var withoutLast = GetFullTaskId();
        return string.IsNullOrEmpty(withoutLast) ? $"{IndexOf(child)}" : $"{withoutLast}-{IndexOf(child)}";
    }

    internal override string GetTaskId(AbsTaskNodeVM child) => $"{IndexOf(child)}";

    public override void CountLicensedTasks(LicenseCheckCounter counter)
    {
        foreach (var child in Children.OfType<AbsTaskNodeVM>())
        {
            child.CountLicensedTasks(counter);
        }
    }

    /// <summary>
    /// The task at the id below this group, as GetFullTaskId gives it, such as "B2-0"; the letter
    /// of a section is skipped. Null when no task stands there.
    /// </summary>
    public AbsTaskNodeVM? ResolvePath(string path)
    {
        AbsTaskNodeVM node = this;
        foreach (var segment in path.Split('-'))
        {
            if (node is not AbsTaskGroupVM group ||
                !int.TryParse(segment.TrimStart('H', 'B', 'F', 'R', 'h', 'b', 'f', 'r'), out var index) ||
                index < 0 || index >= group.Children.Count)
            {
                return null;
            }

            node = (AbsTaskNodeVM)group.Children[index];
        }

        return node;
    }
}
