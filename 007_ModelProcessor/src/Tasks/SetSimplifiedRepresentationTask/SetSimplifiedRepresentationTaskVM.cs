/*
 * Exposes the simplified-representation task's Name pattern, SetTo kind and UpdateOnly flag to its
 * settings view. Each getter reads the wrapped data model, and each setter hands a write delegate,
 * the current value and the new value to SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetSimplifiedRepresentationTask;

[SettingsView(typeof(SetSimplifiedRepresentationTaskView))]
public sealed class SetSimplifiedRepresentationTaskVM : AbsTaskVM
{
    private readonly SetSimplifiedRepresentationTaskDM _dm;

    public SetSimplifiedRepresentationTaskVM(SetSimplifiedRepresentationTaskDM dm) : base(dm)
    {
        _dm = dm;
    }

    public override SetSimplifiedRepresentationTaskDM DataModel => _dm;

    public RegexValue Name
    {
        get => _dm.Name;
        set => SetDmProperty(val => _dm.Name = val, Name, value);
    }

    public SetSimpRepKind SetTo
    {
        get => _dm.SetTo;
        set => SetDmProperty(val => _dm.SetTo = val, SetTo, value);
    }

    public bool UpdateOnly
    {
        get => _dm.UpdateOnly;
        set => SetDmProperty(val => _dm.UpdateOnly = val, UpdateOnly, value);
    }
}
