/*
 * Holds the settings of a drawing-only task that selects a model by a RegexValue pattern, with
 * cloning, equality and a text form. Clone builds an empty instance and fills it through
 * CloneFrom, so new settings belong in CloneFrom and Equals.
 */
using System;
using System.Collections.ObjectModel;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetCurrentDrawingModel;

/// <summary>
/// Makes the drawing model whose name matches Model the current model of the drawing.
/// </summary>
[GTXmlType("SetCurrentDrawingModel")]
[Categorized(Category.Drawing)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(SetCurrentDrawingModelTaskVM))]
[TitleKey("Tasks_SetCurrentDrawingModelTask_Title")]
[DescriptionKey("Tasks_SetCurrentDrawingModelTask_Description")]
[TaskScope(Scope.Body)]
public sealed class SetCurrentDrawingModelTaskDM : AbsTaskDM, IDeepCopyable<SetCurrentDrawingModelTaskDM>, IEquatable<SetCurrentDrawingModelTaskDM>
{
  /// <summary>
  /// Unlike the tasks scoped to all solid kinds, the default scope is a collection expression with
  /// a single Drawing entry.
  /// </summary>
  [field: GTXmlField("CreoScope")]
  internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [new CreoModelTypes(CreoModelKind.Drawing)];

  [field: GTXmlField("Model")]
  public RegexValue Model { get; set; } = new();

  /// <summary>
  /// Casts first, so a different task type throws InvalidCastException before base.CloneFrom runs.
  /// </summary>
  public override void CloneFrom(object instance)
  {
    var other = (SetCurrentDrawingModelTaskDM)instance;
    base.CloneFrom(other);
    Model = other.Model.Clone();
  }

  public override AbsTaskNodeDM Clone()
  {
    var clone = new SetCurrentDrawingModelTaskDM();
    clone.CloneFrom(this);
    return clone;
  }

  SetCurrentDrawingModelTaskDM IDeepCopyable<SetCurrentDrawingModelTaskDM>.Clone() => (SetCurrentDrawingModelTaskDM)Clone();

  public bool Equals(SetCurrentDrawingModelTaskDM? other)
  {
    if (other is null) return false;
    if (ReferenceEquals(this, other)) return true;
    return base.Equals(other)
      && Model.Equals(other.Model);
  }

  public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetCurrentDrawingModelTaskDM other && Equals(other);

  /// <summary>
  /// Yields the base text followed by " - Set Current Drawing Model to " and Model's text.
  /// </summary>
  public override string ToString() => $"{base.ToString()} - Set Current Drawing Model to {Model}";
}
