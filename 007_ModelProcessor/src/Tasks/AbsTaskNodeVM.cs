using System.Collections.ObjectModel;
using System.Reflection;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.License;
using ModelProcessorControls.Translator;

namespace ModelProcessor.Tasks;

/// <summary>
/// Base of every node view model of a task list (tasks and task groups).
/// </summary>
public abstract class AbsTaskNodeVM : TreeViewItemVM
{
    private readonly AbsTaskNodeDM _dataModel;
    private MPZFilterVM? _filter;

    protected AbsTaskNodeVM(AbsTaskNodeDM dm)
    {
        _dataModel = dm ?? throw new ArgumentNullException(nameof(dm));
    }

    public override AbsTaskNodeDM DataModel => _dataModel;

    public override ObservableCollection<AbsDiagnostics>? Diagnostics => DataModel.Diagnostics;

    public override bool CanBeDeleted => DataModel.CanBeDeleted;

    public override bool CanBeRenamed => false;

    /// <summary>
    /// The translated title of the node's type, from its data model's [TitleKey].
    /// </summary>
    public override string DisplayFileName =>
        GTLangUtil.GetTranslation(DataModel.GetType().GetCustomAttribute<TitleKey>()?.Key ?? "");

    public override string HelpKey => DataModel.HelpKey;

    public override bool CanBeCopied() => true;

    /// <summary>
    /// Whether the tree lets the user edit the node's description.
    /// </summary>
    public virtual bool HasEditableDescription => true;

    public string Description
    {
        get => DataModel.Description;
        set => SetDmProperty(val => DataModel.Description = val, DataModel.Description, value);
    }

    public bool Disabled
    {
        get => DataModel.Disabled;
        set => SetDmProperty(val => DataModel.Disabled = val, DataModel.Disabled, value);
    }

    /// <summary>
    /// The filter the model must pass for the node to run; null runs it for every model.
    /// </summary>
    public MPZFilterVM? Filter
    {
        get => _filter ??= DataModel.Filter is null ? null : new MPZFilterVM(DataModel.Filter);
        set => SetDmProperty(val =>
        {
            // The undo entry holds the view models, as this property takes them back.
            DataModel.Filter = val?.DataModel;
            _filter = val;
        }, Filter, value);
    }

    /// <summary>
    /// The model kinds the task runs on; null for a task group.
    /// </summary>
    public ObservableCollection<CreoModelTypes>? CreoModelScope => (DataModel as AbsTaskDM)?.CreoModelScope;

    /// <summary>
    /// The id of the node in its task list, such as "B2" for the third task of the body or "B2-0"
    /// for the first task of the group at "B2"; empty for a section of the list.
    /// </summary>
    public string GetFullTaskId() => Parent is AbsTaskNodeVM parent ? parent.GetFullTaskId(this) : "";

    /// <summary>
    /// The full id of the given child of this node.
    /// </summary>
    internal virtual string GetFullTaskId(AbsTaskNodeVM child) => GetFullTaskId();

    /// <summary>
    /// The id of the given child within this node.
    /// </summary>
    internal virtual string GetTaskId(AbsTaskNodeVM child) => GetFullTaskId(child);

    /// <summary>
    /// Adds the node to the counter's lists when running it needs a licence; a task group counts
    /// its children.
    /// </summary>
    public virtual void CountLicensedTasks(LicenseCheckCounter counter)
    {
    }

    /// <summary>
    /// The task list the node belongs to, or null for a node outside a task list.
    /// </summary>
    public MPZTaskListRootVM? GetTaskListRoot()
    {
        for (var node = Parent; node is not null; node = node.Parent)
        {
            if (node is MPZTaskListRootVM root)
            {
                return root;
            }
        }

        return null;
    }
}
