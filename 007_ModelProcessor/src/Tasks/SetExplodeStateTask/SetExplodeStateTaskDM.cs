/*
 * Holds the settings of an assembly-only task that activates an explode state picked by a
 * RegexValue pattern, with cloning, equality and a text form. Clone builds an empty instance and
 * fills it through CloneFrom.
 */
using System;
using System.Collections.ObjectModel;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetExplodeStateTask;

/// <summary>
/// Makes the explode state whose name matches Name the active one.
/// </summary>
[GTXmlType("SetExplodeState")]
[Categorized(Category.ExplodeState)]
[TaskColor(TaskColor.Changing)]
[TaskViewModel(typeof(SetExplodeStateTaskVM))]
[TitleKey("Tasks_SetExplodeStateTask_Title")]
[DescriptionKey("Tasks_SetExplodeStateTask_Description")]
[TaskScope(Scope.Body)]
public sealed class SetExplodeStateTaskDM : AbsTaskDM, IDeepCopyable<SetExplodeStateTaskDM>, IEquatable<SetExplodeStateTaskDM>
{
  /// <summary>
  /// The default scope is a single Assembly entry, unlike tasks that list every solid kind.
  /// </summary>
  [field: GTXmlField("CreoScope")]
  internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = [new CreoModelTypes(CreoModelKind.Assembly)];

  [field: GTXmlField("Name")]
  public RegexValue Name { get; set; } = new();

  /// <summary>
  /// Casts first, so another task type throws InvalidCastException before base.CloneFrom runs; a
  /// new setting added to this class must also be set here.
  /// </summary>
  public override void CloneFrom(object instance)
  {
    var other = (SetExplodeStateTaskDM)instance;
    base.CloneFrom(other);
    Name = other.Name.Clone();
  }

  public override AbsTaskNodeDM Clone()
  {
    var clone = new SetExplodeStateTaskDM();
    clone.CloneFrom(this);
    return clone;
  }

  SetExplodeStateTaskDM IDeepCopyable<SetExplodeStateTaskDM>.Clone() => (SetExplodeStateTaskDM)Clone();

  public bool Equals(SetExplodeStateTaskDM? other)
  {
    if (other is null) return false;
    // Null gives false, the same instance true; otherwise base state and Name decide.
    if (ReferenceEquals(this, other)) return true;
    return base.Equals(other)
      && Name.Equals(other.Name);
  }

  public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetExplodeStateTaskDM other && Equals(other);

  public override string ToString() => $"{base.ToString()} - Set Explode State {Name}";
}
