/*
 * Exposes the drawing-model task's OldName and NewName for binding. Getters read straight from the
 * wrapped data model, and each setter passes a setter lambda, the current value and the new value
 * to the base SetDmProperty.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ReplaceDrawingModelTask;

[SettingsView(typeof(ReplaceDrawingModelTaskView))]
public sealed class ReplaceDrawingModelTaskVM : AbsTaskVM
{
    private ReplaceDrawingModelTaskDM? _dmInstance;

    public ReplaceDrawingModelTaskVM(ReplaceDrawingModelTaskDM dm) : base(dm)
    {
        _dmInstance = dm;
    }

    public RegexValue OldName
    {
        get => _dmInstance!.OldName;
        set => SetDmProperty(val => _dmInstance!.OldName = val, OldName, value);
    }

    public string NewName
    {
        get => _dmInstance!.NewName;
        set => SetDmProperty(val => _dmInstance!.NewName = val, NewName, value);
    }
}
