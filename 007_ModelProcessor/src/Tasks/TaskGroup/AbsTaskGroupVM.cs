using System.Linq;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.CommonSource.Palette;
using ModelProcessor.License;

namespace ModelProcessor.Tasks.TaskGroup;

/// <summary>
/// Base of the task list nodes that hold tasks (the sections of a task list and the task groups):
/// the child view models are kept in step with the children of the data model.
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
    }

    public override AbsTaskGroupDM DataModel => (AbsTaskGroupDM)base.DataModel;

    public override bool IsActionFolder => true;

    /// <summary>
    /// Puts the task or group at the index of this group (at the end for -1), in the view and in
    /// the data model.
    /// </summary>
    public override bool AddAndLinkChild(TreeViewItemVM child, int index = -1, bool resolveName = false)
    {
        if (child is not AbsTaskNodeVM task)
        {
            return false;
        }

        if (index < 0 || index > Children.Count)
        {
            index = Children.Count;
        }

        DataModel.Children.Insert(index, task.DataModel);
        task.DataModel.Parent = DataModel;
        return base.AddAndLinkChild(task, index, resolveName);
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
