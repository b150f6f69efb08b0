using MTE.MTEData;

namespace MTE.FeatureTemplate;
/// <summary>
/// Text-bound editor for a whole-number node; input is not checked as a number.
/// </summary>
public sealed class MTEFeatureTreeNodeIntVM : AbsMTEFeatureTreeNodeVM
{
    public string NodeValue {
        get => DataModel.NodeValue;
        set => this.SetDmProperty(val => DataModel.NodeValue = val, NodeValue, value);
    }

    /// <summary>
    /// Never assigned in the code here.
    /// </summary>
    private MTEFeatureTreeNodeIntDM dataModel;
    public override MTEFeatureTreeNodeIntDM DataModel => dataModel;
}
