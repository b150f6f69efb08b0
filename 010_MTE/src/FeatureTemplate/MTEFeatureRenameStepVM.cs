using MTE.MTEData;
using YamlDotNet.RepresentationModel;

namespace MTE.FeatureTemplate;
/// <summary>
/// View model for a rename step; edits go straight to the data model through SetDmProperty.
/// </summary>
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

    /// <summary>
    /// Never assigned in the code here.
    /// </summary>
    private MTEFeatureRenameStepDM dataModel;
    public override MTEFeatureRenameStepDM DataModel => dataModel;
}
