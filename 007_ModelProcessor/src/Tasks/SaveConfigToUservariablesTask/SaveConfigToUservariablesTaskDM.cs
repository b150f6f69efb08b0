/*
 * Holds a configuration name and a list of key patterns for a task usable in the header, body and
 * footer, serialized under the GTXmlField names. CloneFrom copies the base part, the name and a
 * fresh collection of cloned keys. Clone fills a new instance through CloneFrom, and Equals
 * compares the base part, the name and the key sequence.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SaveConfigToUservariablesTask;

/// <summary>
/// Saves the values of the configuration options whose names match Keys into user variables
/// under ConfigName, the counterpart of the load-config task.
/// </summary>
[GTXmlType("SaveConfigToUservariables")]
[Categorized(Category.Environment)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(SaveConfigToUservariablesTaskVM))]
[TitleKey("Tasks_SaveConfigToUservariablesTask_Title")]
[DescriptionKey("Tasks_SaveConfigToUservariablesTask_Description")]
[TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
public sealed class SaveConfigToUservariablesTaskDM : AbsTaskDM, IDeepCopyable<SaveConfigToUservariablesTaskDM>, IEquatable<SaveConfigToUservariablesTaskDM>
{
  /// <summary>
  /// Defaults to every model kind, not only solid ones.
  /// </summary>
  [field: GTXmlField("CreoScope")]
  internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

  [field: GTXmlField("ConfigName")]
  public string ConfigName { get; set; } = "";

  [field: GTXmlField("Keys")]
  public ObservableCollection<RegexValue> Keys { get; set; } = [];

  public override void CloneFrom(object instance)
  {
    var other = (SaveConfigToUservariablesTaskDM)instance;
    base.CloneFrom(other);
    ConfigName = other.ConfigName;
    // A new collection is built, so adding or removing keys on the copy leaves the source's list
    // alone; each key is also taken through Clone.
    Keys = new(other.Keys.Select(k => k.Clone()));
  }

  public override AbsTaskNodeDM Clone()
  {
    var clone = new SaveConfigToUservariablesTaskDM();
    clone.CloneFrom(this);
    return clone;
  }

  SaveConfigToUservariablesTaskDM IDeepCopyable<SaveConfigToUservariablesTaskDM>.Clone() => (SaveConfigToUservariablesTaskDM)Clone();

  public bool Equals(SaveConfigToUservariablesTaskDM? other)
  {
    if (other is null) return false;
    if (ReferenceEquals(this, other)) return true;
    return base.Equals(other)
      && ConfigName.Equals(other.ConfigName)
      && Keys.SequenceEqual(other.Keys);
  }

  public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SaveConfigToUservariablesTaskDM other && Equals(other);

  /// <summary>
  /// The keys are joined with ", ", so an empty list prints nothing between "Save Config" and "to".
  /// </summary>
  public override string ToString() => $"{base.ToString()} - Save Config {string.Join(", ", Keys)} to {ConfigName}";
}
