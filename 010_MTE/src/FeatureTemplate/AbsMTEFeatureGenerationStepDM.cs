/*
 * Abstract base for feature generation step data models. Subclasses supply a typed Clone, which
 * ICloneable.Clone forwards to, and may override CloneFrom to copy their own state.
 */
using YamlDotNet.RepresentationModel;

namespace MTE.FeatureTemplate;

public abstract class AbsMTEFeatureGenerationStepDM : ICloneable
{
    public abstract AbsMTEFeatureGenerationStepDM Clone();

    public virtual void CloneFrom(object instance)
    {
    }

    /// <inheritdoc />
    object ICloneable.Clone() => Clone();

    protected bool Equals(AbsMTEFeatureGenerationStepDM other) => true;

    public override string ToString() => "Feature Generation Step";
}
