/*
 * Base view model for task nodes: it keeps the given data model typed as AbsTaskDM, always reports
 * IsAction as true, and has no children.
 */
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks;

public abstract class AbsTaskVM : AbsTaskNodeVM
{
    #region Members

    private AbsTaskDM rm;

    #endregion Members

    protected AbsTaskVM(AbsTaskDM dm) : base(dm) { rm = dm; }

    #region Properties

    public override AbsTaskDM DataModel
    {
        get => rm;
    }

    public sealed override ObservableCollection<TreeViewItemVM> Children
    {
        // A fresh, empty collection is built on every read.
        get => new ObservableCollection<TreeViewItemVM>();
    }

    public sealed override bool IsAction
    {
        get => true;
    }

    #endregion Properties
}
