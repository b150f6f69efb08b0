/*
 * A view model over an int tree node's NodeValue. It reads from the data model and writes through
 * SetDmProperty.
 */
using MTE.MTEData;

namespace MTE.FeatureTemplate;
public sealed class MTEFeatureTreeNodeIntVM : AbsMTEFeatureTreeNodeVM
{
    public string NodeValue {
        get => DataModel.NodeValue;
        set => this.SetDmProperty(val => DataModel.NodeValue = val, NodeValue, value);
    }

    public MTEFeatureTreeNodeIntVM(MTEFeatureTreeNodeIntDM dm) : base(dm)
    {
        dataModel = dm;
    }

    private readonly MTEFeatureTreeNodeIntDM dataModel;
    public override MTEFeatureTreeNodeIntDM DataModel => dataModel;
}
