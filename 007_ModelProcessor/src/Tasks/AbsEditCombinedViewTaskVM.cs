/*
 * Presents the combined-view settings of an AbsEditCombinedViewTaskDM to the view: the state names
 * as RegexValue patterns, the cross-section visibility, and the exploded, annotation and
 * supplemental-geometry switches. Each getter reads the data model directly, and each setter
 * writes it through SetDmProperty. The data model is therefore the only store of these values, and
 * a change made on it shows through the view model at once.
 */
using ModelProcessor.Tasks.AddCombinedViewTask;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks;

/// <summary>
/// Base of the view models of the tasks that create or change a combined view.
/// </summary>
public abstract class AbsEditCombinedViewTaskVM : AbsTaskVM
{
    /// <summary>
    /// The same object the base constructor receives, kept with its derived type so the properties
    /// reach the combined-view fields without casts.
    /// </summary>
    private readonly AbsEditCombinedViewTaskDM _dm;

    protected AbsEditCombinedViewTaskVM(AbsEditCombinedViewTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    public RegexValue OrientationName
    {
        get => _dm.OrientationName;
        // SetDmProperty gets a lambda that writes the data model, the current value read through
        // the getter, and the new value; every setter below follows this pattern.
        set => SetDmProperty(val => _dm.OrientationName = val, OrientationName, value);
    }

    public RegexValue SimpRepName
    {
        get => _dm.SimpRepName;
        set => SetDmProperty(val => _dm.SimpRepName = val, SimpRepName, value);
    }

    public RegexValue LayerStateName
    {
        get => _dm.LayerStateName;
        set => SetDmProperty(val => _dm.LayerStateName = val, LayerStateName, value);
    }

    public RegexValue StyleStateName
    {
        get => _dm.StyleStateName;
        set => SetDmProperty(val => _dm.StyleStateName = val, StyleStateName, value);
    }

    public RegexValue XSecName
    {
        get => _dm.XSecName;
        set => SetDmProperty(val => _dm.XSecName = val, XSecName, value);
    }

    public CombStateCrossSectionVisibility CrossSectionVisibility
    {
        get => _dm.CrossSectionVisibility;
        set => SetDmProperty(val => _dm.CrossSectionVisibility = val, CrossSectionVisibility, value);
    }

    public RegexValue ExplodeStateName
    {
        get => _dm.ExplodeStateName;
        set => SetDmProperty(val => _dm.ExplodeStateName = val, ExplodeStateName, value);
    }

    public bool Exploded
    {
        get => _dm.Exploded;
        set => SetDmProperty(val => _dm.Exploded = val, Exploded, value);
    }

    /// <summary>
    /// This and SupplementalGeometry are the only virtual properties here, so derived view models
    /// can replace just these two.
    /// </summary>
    public virtual bool Annotations
    {
        get => _dm.Annotations;
        set => SetDmProperty(val => _dm.Annotations = val, Annotations, value);
    }

    public virtual bool SupplementalGeometry
    {
        get => _dm.SupplementalGeometry;
        set => SetDmProperty(val => _dm.SupplementalGeometry = val, SupplementalGeometry, value);
    }
}
