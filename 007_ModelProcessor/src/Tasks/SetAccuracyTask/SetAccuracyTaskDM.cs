/*
 * Holds the settings of the set-accuracy task: which AccuracyKind to set, the value as a string
 * and the model kinds in CreoModelScope, each stored as an XML field. Clone creates a new instance
 * and fills it through CloneFrom, which copies base state before the two task fields. Equals needs
 * base equality plus a matching kind and value.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Enums;

namespace ModelProcessor.Tasks.SetAccuracyTask;

[GTXmlType("SetAccuracy"), Categorized(Category.ModelProperties), TaskColor(TaskColor.Changing),
 TaskViewModel(typeof(SetAccuracyTaskVM)), TitleKey("Tasks_SetAccuracyTask_Title"),
 DescriptionKey("Tasks_SetAccuracyTask_Description"), TaskScope(Attributes.Scope.Body), HelpKey("mp_Task_SetAccuracy"),
 Since(2024, 1, 25)]
public sealed class SetAccuracyTaskDM : AbsTaskDM, IDeepCopyable<SetAccuracyTaskDM>, IEquatable<SetAccuracyTaskDM>
{
  /// <summary>
  /// Unlike tasks that default to every model kind, this scope starts with only parts and
  /// assemblies.
  /// </summary>
  [field: GTXmlField("CreoScope")]
  internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
    new()
    {
      new CreoModelTypes(CreoModelKind.Part),
      new CreoModelTypes(CreoModelKind.Assembly)
    };

  [field: GTXmlField("AccuracyKind")] public AccuracyKind AccuracyKind { get; set; }
  /// <summary>
  /// The value is kept as text and not parsed here, so Equals compares it ordinally and
  /// case-sensitively, and "0.5" and "0.50" count as different.
  /// </summary>
  [field: GTXmlField("Value")] public string Value { get; set; } = "";

  public override void CloneFrom(object instance)
  {
    var other = (SetAccuracyTaskDM)instance;
    base.CloneFrom(other);
    AccuracyKind = other.AccuracyKind;
    Value = other.Value;
  }

  public override AbsTaskNodeDM Clone()
  {
    var instance = new SetAccuracyTaskDM();
    instance.CloneFrom(this);
    return instance;
  }

  SetAccuracyTaskDM IDeepCopyable<SetAccuracyTaskDM>.Clone() => (SetAccuracyTaskDM)Clone();

  public bool Equals(SetAccuracyTaskDM? other) =>
    other != null && (ReferenceEquals(this, other) ||
                      base.Equals(other) && AccuracyKind.Equals(other.AccuracyKind) && Value.Equals(other.Value));

  public override bool Equals(object? obj) =>
    ReferenceEquals(this, obj) || obj is SetAccuracyTaskDM other && Equals(other);

  public override string ToString() => $"{base.ToString()} - Set Accuracy to {Value} ({AccuracyKind})";
}
