/*
 * Exposes the drawing-model task's Model pattern to its settings view, reading the wrapped data
 * model and routing writes through SetDmProperty with the current and new value.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetCurrentDrawingModel;

[SettingsView(typeof(SetCurrentDrawingModelTaskView))]
public sealed class SetCurrentDrawingModelTaskVM : AbsTaskVM
{
  private readonly SetCurrentDrawingModelTaskDM _dm;

  public SetCurrentDrawingModelTaskVM(SetCurrentDrawingModelTaskDM dm) : base(dm)
  {
    _dm = dm;
  }

  public override SetCurrentDrawingModelTaskDM DataModel => _dm;

  public RegexValue Model
  {
    get => _dm.Model;
    set => SetDmProperty(val => _dm.Model = val, Model, value);
  }
}
