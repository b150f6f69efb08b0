using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource;

/// <summary>
/// Base of the parameters the tasks hold: the parameter's name, which may be a pattern.
/// </summary>
public abstract class AbsParameterDM
{
    [field: GTXmlField("Name")]
    public RegexValue Name { get; set; } = new();

    /// <summary>
    /// Copies the name of another parameter.
    /// </summary>
    public void CloneFrom(AbsParameterDM instance)
    {
        Name = instance.Name.Clone();
    }

    public bool Equals(AbsParameterDM? other) => other is not null && Name.Equals(other.Name);

    public override string ToString() => Name.ToString();
}
