/*
 * Holds the settings of a task that starts a trail file: the TrailFile path as text and the model
 * kinds in CreoModelScope, both stored as XML fields. Clone creates a new instance and fills it
 * through CloneFrom, and the typed IDeepCopyable Clone only casts that result. Any field added
 * here must therefore be copied in CloneFrom and compared in Equals, or copies will stop matching
 * their source.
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

namespace ModelProcessor.Tasks.RunTrailFileTask;

[GTXmlType("RunTrailFile"), Categorized(Category.Environment), TaskColor(TaskColor.Environment),
 TaskViewModel(typeof(RunTrailFileTaskVM)), TitleKey("Tasks_RunTrailFileTask_Title"),
 DescriptionKey("Tasks_RunTrailFileTask_Description"),
 TaskScope(Attributes.Scope.Header, Attributes.Scope.Body, Attributes.Scope.Footer),
 HelpKey("mp_Task_StartTrailFile"), Since(2024, 11, 14), RequiredLicense(License.LicenseKind.Rework)]
public sealed class RunTrailFileTaskDM : AbsTaskDM, IDeepCopyable<RunTrailFileTaskDM>,
  IEquatable<RunTrailFileTaskDM>
{
  /// <summary>
  /// Defaults to every kind that AllCreoModelKinds returns, each wrapped in a new CreoModelTypes.
  /// </summary>
  [field: GTXmlField("CreoScope")]
  internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
    new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

  [field: GTXmlField("TrailFile")] public string TrailFile { get; set; } = "";

  public override void CloneFrom(object instance)
  {
    // The cast throws InvalidCastException for any other type, and TrailFile is copied before
    // base.CloneFrom copies the shared task state.
    var other = (RunTrailFileTaskDM)instance;
    TrailFile = ((RunTrailFileTaskDM)instance).TrailFile;
    base.CloneFrom(other);
  }

  public override AbsTaskNodeDM Clone()
  {
    var instance = new RunTrailFileTaskDM();
    instance.CloneFrom(this);
    return instance;
  }

  RunTrailFileTaskDM IDeepCopyable<RunTrailFileTaskDM>.Clone() => (RunTrailFileTaskDM)Clone();

  public bool Equals(RunTrailFileTaskDM? other) =>
    other != null && (ReferenceEquals(this, other) || base.Equals(other) && TrailFile.Equals(other.TrailFile));

  public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is RunTrailFileTaskDM other && Equals(other);

  public override string ToString() => base.ToString() + " - Start Trail File " + TrailFile;
}
