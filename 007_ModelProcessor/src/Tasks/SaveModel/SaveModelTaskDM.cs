/*
 * Holds the settings of the save-model task: the model kinds in CreoModelScope and the
 * OnlyIfNoErrorsOccurred flag, both stored as XML fields. Clone builds a new instance and fills it
 * through CloneFrom, and the typed IDeepCopyable Clone casts that result. Because copying and
 * comparison both depend on the field list, a field added here has to be copied in CloneFrom and
 * compared in Equals.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.SaveModel;

[GTXmlType("SaveModel"), Categorized(Category.Model), TaskColor(TaskColor.Environment),
 TaskViewModel(typeof(SaveModelTaskVM)), TitleKey("Tasks_SaveModelTask_Title"),
 DescriptionKey("Tasks_SaveModelTask_Description"), TaskScope(Attributes.Scope.Body), HelpKey("mp_Task_SaveModel"),
 Since(2023, 12, 13), RequiredLicense(License.LicenseKind.Rework)]
public sealed class SaveModelTaskDM : AbsTaskDM, IDeepCopyable<SaveModelTaskDM>, IEquatable<SaveModelTaskDM>
{
  [field: GTXmlField("CreoScope")]
  internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
    new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

  /// <summary>
  /// Whether this task will only perform its action if no errors occurred.
  /// </summary>
  [field: GTXmlField("OnlyIfNoErrorsOccurred")]
  public bool OnlyIfNoErrorsOccurred { get; set; }

  /// <summary>
  /// Base state is copied first, then the flag, and an argument of any other type throws
  /// InvalidCastException.
  /// </summary>
  public override void CloneFrom(object instance)
  {
    var other = (SaveModelTaskDM)instance;
    base.CloneFrom(other);
    OnlyIfNoErrorsOccurred = other.OnlyIfNoErrorsOccurred;
  }

  public override AbsTaskNodeDM Clone()
  {
    var instance = new SaveModelTaskDM();
    instance.CloneFrom(this);
    return instance;
  }

  SaveModelTaskDM IDeepCopyable<SaveModelTaskDM>.Clone() => (SaveModelTaskDM)Clone();

  public bool Equals(SaveModelTaskDM? other) => other != null &&
    (ReferenceEquals(this, other) || base.Equals(other) && OnlyIfNoErrorsOccurred == other.OnlyIfNoErrorsOccurred);

  public override bool Equals(object? obj) =>
    ReferenceEquals(this, obj) || obj is SaveModelTaskDM other && Equals(other);

  /// <summary>
  /// With the flag off, the suffix is empty, which leaves a trailing space after "Save Model".
  /// </summary>
  public override string ToString() =>
    base.ToString() + " - Save Model " + (OnlyIfNoErrorsOccurred ? "(Only if no errors occurred)" : "");
}
