/*
 * Abstract view-model base that wraps one feature generation step data model, fixed at
 * construction, and exposes it through an overridable DataModel property.
 */
using ModelProcessorControls.DataClasses;

namespace MTE.FeatureTemplate;

public abstract class AbsMTEFeatureGenerationStepVM : ModelBase
{
    private readonly AbsMTEFeatureGenerationStepDM _DataModel;

    protected AbsMTEFeatureGenerationStepVM(AbsMTEFeatureGenerationStepDM dm)
    {
        _DataModel = dm;
    }

    public virtual AbsMTEFeatureGenerationStepDM DataModel => _DataModel;
}
