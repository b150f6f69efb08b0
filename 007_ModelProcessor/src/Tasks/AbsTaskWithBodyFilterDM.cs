/*
 * Adds a body filter and its enabled flag to task data models, and extends cloning, equality and
 * text output to cover both.
 */
using CyraRel.Attributes;
using ModelProcessor.CommonSource.BodyFilter;

namespace ModelProcessor.Tasks;

public abstract class AbsTaskWithBodyFilterDM : AbsTaskDM
{
    #region Properties

    [field: GTXmlField("BodyFilter")]
    public BodyFilterDM BodyFilter { get; set; } = new BodyFilterDM();

    [field: GTXmlField("BodyFilterEnabled")]
    public bool BodyFilterEnabled { get; set; } = true;

    #endregion Properties

    #region Methods

    public override void
        CloneFrom(object instance)
    {
        // A direct cast, so passing an instance of another type throws InvalidCastException.
        AbsTaskWithBodyFilterDM iAbsTaskWithBodyFilterDM = (AbsTaskWithBodyFilterDM)instance;

        // Base fields are copied first, then the two body filter settings.
        base.CloneFrom(iAbsTaskWithBodyFilterDM);

        // The filter is taken through its Clone method rather than assigned from the source
        // directly.
        BodyFilter = iAbsTaskWithBodyFilterDM.BodyFilter.Clone();
        BodyFilterEnabled = iAbsTaskWithBodyFilterDM.BodyFilterEnabled;
    }

    /// <summary>
    /// Null gives false and the same reference gives true before any field is compared; otherwise
    /// the base fields, the filter and the enabled flag must all match.
    /// </summary>
    public bool Equals(AbsTaskWithBodyFilterDM? other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this ,other))
        {
            return true;
        }

        bool r = true
            && base.Equals(other)
            && BodyFilter.Equals(other.BodyFilter)
            && BodyFilterEnabled.Equals(other.BodyFilterEnabled);

        return r;
    }

    public override string ToString()
    {
        return $"{base.ToString()} with Body Filter {BodyFilter} ({BodyFilterEnabled})";
    }

    #endregion Methods
}
