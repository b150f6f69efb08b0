/*
 * A view model for a reference tree node, with NodeValue, Surface and Model. Each getter reads the
 * wrapped data model, and each setter sends the write lambda, the current value and the new value
 * to SetDmProperty.
 */
using MTE.MTEData;

namespace MTE.FeatureTemplate;
public sealed class MTEFeatureTreeNodeReferenceVM : AbsMTEFeatureTreeNodeVM
{
    public string NodeValue {
        get => DataModel.NodeValue;
        set => this.SetDmProperty(val => DataModel.NodeValue = val, NodeValue, value);
    }

    public string Surface {
        get => DataModel.Surface;
        set => this.SetDmProperty(val => DataModel.Surface = val, Surface, value);
    }

    public string Model {
        get => DataModel.Model;
        set => this.SetDmProperty(val => DataModel.Model = val, Model, value);
    }

    public MTEFeatureTreeNodeReferenceVM(MTEFeatureTreeNodeReferenceDM dm) : base(dm)
    {
        dataModel = dm;
    }

    private readonly MTEFeatureTreeNodeReferenceDM dataModel;
    /// <summary>
    /// Typed as the reference data model, so the three properties above can reach its fields
    /// directly.
    /// </summary>
    public override MTEFeatureTreeNodeReferenceDM DataModel => dataModel;
}
