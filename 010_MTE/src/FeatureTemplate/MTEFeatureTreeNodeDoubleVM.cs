/*
 * A view model exposing a double tree node's NodeValue text. The getter reads the data model, and
 * the setter routes changes through SetDmProperty.
 */
using MTE.MTEData;

namespace MTE.FeatureTemplate;
public sealed class MTEFeatureTreeNodeDoubleVM : AbsMTEFeatureTreeNodeVM
{
    public string NodeValue {
        get => DataModel.NodeValue;
        set => this.SetDmProperty(val => DataModel.NodeValue = val, NodeValue, value);
    }

    public MTEFeatureTreeNodeDoubleVM(MTEFeatureTreeNodeDoubleDM dm) : base(dm)
    {
        dataModel = dm;
    }

    private readonly MTEFeatureTreeNodeDoubleDM dataModel;
    public override MTEFeatureTreeNodeDoubleDM DataModel => dataModel;
}
