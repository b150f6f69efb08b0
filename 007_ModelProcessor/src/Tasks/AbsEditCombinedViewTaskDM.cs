/*
 * Serialized settings of a combined view task: seven name patterns, a cross-section visibility and
 * three flags, with deep copy, comparison and readable text. CloneFrom and Equals each handle the
 * base class first and then every field declared here. A field added to this class has to be added
 * to both methods, and to ToString, to be copied, compared and shown.
 */
using CyraRel.Attributes;
using ModelProcessor.Tasks.AddCombinedViewTask;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks;

/// <summary>
/// Base of the tasks that create or change a combined view: the states the view combines and what
/// it shows. An empty name leaves that state as it is.
/// </summary>
public abstract class AbsEditCombinedViewTaskDM : AbsTaskDM
{
    #region Properties

    /// <summary>
    /// Each RegexValue property starts as a new instance, so none of them is null on a fresh
    /// object.
    /// </summary>
    [field: GTXmlField("OrientationName")]
    public RegexValue OrientationName { get; set; } = new();

    [field: GTXmlField("SimpRepName")]
    public RegexValue SimpRepName { get; set; } = new();

    [field: GTXmlField("LayerStateName")]
    public RegexValue LayerStateName { get; set; } = new();

    [field: GTXmlField("StyleStateName")]
    public RegexValue StyleStateName { get; set; } = new();

    [field: GTXmlField("XSecName")]
    public RegexValue XSecName { get; set; } = new();

    /// <summary>
    /// No initializer is given, so this starts at the enum's default value.
    /// </summary>
    [field: GTXmlField("CrossSectionVisibility")]
    public CombStateCrossSectionVisibility CrossSectionVisibility { get; set; }

    [field: GTXmlField("ExplodeStateName")]
    public RegexValue ExplodeStateName { get; set; } = new();

    /// <summary>
    /// Whether the view shows the model exploded.
    /// </summary>
    [field: GTXmlField("Exploded")]
    public bool Exploded { get; set; }

    [field: GTXmlField("Annotations")]
    public bool Annotations { get; set; }

    [field: GTXmlField("SupplementalGeometry")]
    public bool SupplementalGeometry { get; set; }

    #endregion Properties

    #region Methods

    /// <summary>
    /// The cast is to this abstract class, so any derived task can copy from any other task derived
    /// from it. An unrelated type throws InvalidCastException.
    /// </summary>
    public override void CloneFrom(object instance)
    {
        var other = (AbsEditCombinedViewTaskDM)instance;
        base.CloneFrom(other);
        // Each RegexValue takes its own Clone instead of the source's reference.
        OrientationName = other.OrientationName.Clone();
        SimpRepName = other.SimpRepName.Clone();
        LayerStateName = other.LayerStateName.Clone();
        StyleStateName = other.StyleStateName.Clone();
        XSecName = other.XSecName.Clone();
        CrossSectionVisibility = other.CrossSectionVisibility;
        ExplodeStateName = other.ExplodeStateName.Clone();
        Exploded = other.Exploded;
        Annotations = other.Annotations;
        SupplementalGeometry = other.SupplementalGeometry;
    }

    /// <summary>
    /// Not an override: it is chosen only where the argument's static type is this class or a
    /// derived one.
    /// </summary>
    public bool Equals(AbsEditCombinedViewTaskDM? other)
    {
        if (other is null)
        {
            return false;
        }

        // Because && binds tighter than ||, the same instance is equal at once. Otherwise the base
        // fields and then each field here must match, and comparison stops at the first
        // difference.
        return ReferenceEquals(this, other) ||
               base.Equals(other) &&
               OrientationName.Equals(other.OrientationName) &&
               SimpRepName.Equals(other.SimpRepName) &&
               LayerStateName.Equals(other.LayerStateName) &&
               StyleStateName.Equals(other.StyleStateName) &&
               XSecName.Equals(other.XSecName) &&
               CrossSectionVisibility == other.CrossSectionVisibility &&
               ExplodeStateName.Equals(other.ExplodeStateName) &&
               Exploded == other.Exploded &&
               Annotations == other.Annotations &&
               SupplementalGeometry == other.SupplementalGeometry;
    }

    /// <summary>
    /// Appends this class's fields to the base text; each RegexValue is printed through its own
    /// ToString.
    /// </summary>
    public override string ToString() =>
        $"{base.ToString()} - Combined view (Orientation {OrientationName}, Simp Rep {SimpRepName}, Layer State {LayerStateName}, " +
        $"Style {StyleStateName}, Cross Section {XSecName} ({CrossSectionVisibility}), Explode State {ExplodeStateName} ({Exploded}), " +
        $"Annotations {Annotations}, Supplemental Geometry {SupplementalGeometry})";

    #endregion Methods
}
