/*
 * A view model over a rename step's Name and To. Getters read the data model directly, and setters
 * route each change through SetDmProperty with a write lambda, the old value and the new value.
 */
using MTE.MTEData;
using YamlDotNet.RepresentationModel;

namespace MTE.FeatureTemplate;
public sealed class MTEFeatureRenameStepVM : AbsMTEFeatureGenerationStepVM
{
    public string Name { 
        get => DataModel.Name;
        set => this.SetDmProperty(val => DataModel.Name = val, Name, value);
    }

    public string To { 
        get => DataModel.To;
        set => this.SetDmProperty(val => DataModel.To = val, To, value);
    }

    public MTEFeatureRenameStepVM(MTEFeatureRenameStepDM dm) : base(dm)
    {
        dataModel = dm;
    }

    private readonly MTEFeatureRenameStepDM dataModel;
    public override MTEFeatureRenameStepDM DataModel => dataModel;
}
