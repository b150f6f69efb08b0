/*
 * Abstract view-model base for feature tree nodes. It wraps one data model set at construction and
 * exposes its NodeKind, routing writes through SetDmProperty together with the current value.
 */
using ModelProcessorControls.DataClasses;
namespace MTE.FeatureTemplate;

public abstract class AbsMTEFeatureTreeNodeVM : ModelBase
{
    private readonly AbsMTEFeatureTreeNodeDM _DataModel;

    public virtual AbsMTEFeatureTreeNodeDM DataModel => _DataModel;

    protected AbsMTEFeatureTreeNodeVM(AbsMTEFeatureTreeNodeDM dm)
    {
        this._DataModel = dm;
    }

    public string NodeKind
    {
        get => DataModel.NodeKind;
        set => this.SetDmProperty(val => DataModel.NodeKind = val, NodeKind, value);
    }
}
