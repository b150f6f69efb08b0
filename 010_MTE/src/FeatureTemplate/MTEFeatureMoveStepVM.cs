/*
 * A view model that exposes a move step's After, Name and To strings. Each getter reads the
 * wrapped data model, and each setter passes a lambda that writes the field, plus the current and
 * new value, to SetDmProperty.
 */
using MTE.MTEData;

namespace MTE.FeatureTemplate;
public sealed class MTEFeatureMoveStepVM : AbsMTEFeatureGenerationStepVM
{
    public string After {
        get => DataModel.After;
        set => this.SetDmProperty(val => DataModel.After = val, After, value);
    }

    public string Name {
        get => DataModel.Name;
        set => this.SetDmProperty(val => DataModel.Name = val, Name, value);
    }

    public string To {
        get => DataModel.To;
        set => this.SetDmProperty(val => DataModel.To = val, To, value);
    }

    public MTEFeatureMoveStepVM(MTEFeatureMoveStepDM dm) : base(dm)
    {
        dataModel = dm;
    }

    private readonly MTEFeatureMoveStepDM dataModel;
    /// <summary>
    /// Typed as the move-step data model, so the properties above can reach After, Name and To
    /// without a cast.
    /// </summary>
    public override MTEFeatureMoveStepDM DataModel => dataModel;
}
