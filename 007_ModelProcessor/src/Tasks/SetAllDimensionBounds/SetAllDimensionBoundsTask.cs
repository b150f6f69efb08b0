/*
 * Holds the settings of the task that sets all dimension bounds, which are a single
 * SetAllDimensionBoundsTo choice and the model kinds in CreoModelScope. It also defines two
 * converters that turn a SetAllDimensionBoundsTo value into localization keys for its title and
 * description. The data model clones the same way as the other tasks: Clone builds a new instance,
 * and CloneFrom copies base state and then SetTo. Equals requires base equality and the same
 * SetTo.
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
using ModelProcessor.CommonSource.Enums;

namespace ModelProcessor.Tasks.SetAllDimensionBounds;

[GTXmlType("SetAllDimensionBounds"), Categorized(Category.ModelProperties), TaskColor(TaskColor.Changing),
 TaskViewModel(typeof(SetAllDimensionBoundsTaskVM)), TitleKey("Tasks_SetAllDimensionBoundsTask_Title"),
 DescriptionKey("Tasks_SetAllDimensionBoundsTask_Description"),
 TaskScope(Attributes.Scope.Body), HelpKey("mp_Task_SetDimensionBounds"), Since(2023, 12, 15)]
public sealed class SetAllDimensionBoundsTaskDM : AbsTaskDM, IDeepCopyable<SetAllDimensionBoundsTaskDM>, IEquatable<SetAllDimensionBoundsTaskDM>
{
  /// <summary>
  /// Defaults to the kinds from AllSolidCreoModelKinds rather than every model kind.
  /// </summary>
  [field: GTXmlField("CreoScope")]
  internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
    new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

  [field: GTXmlField("SetTo")] public SetAllDimensionBoundsTo SetTo { get; set; }

  public override void CloneFrom(object instance)
  {
    var other = (SetAllDimensionBoundsTaskDM)instance;
    base.CloneFrom(other);
    SetTo = other.SetTo;
  }

  public override AbsTaskNodeDM Clone()
  {
    var instance = new SetAllDimensionBoundsTaskDM();
    instance.CloneFrom(this);
    return instance;
  }

  SetAllDimensionBoundsTaskDM IDeepCopyable<SetAllDimensionBoundsTaskDM>.Clone() => (SetAllDimensionBoundsTaskDM)Clone();

  public bool Equals(SetAllDimensionBoundsTaskDM? other) => other != null &&
    (ReferenceEquals(this, other) || base.Equals(other) && SetTo == other.SetTo);

  public override bool Equals(object? obj) =>
    ReferenceEquals(this, obj) || obj is SetAllDimensionBoundsTaskDM other && Equals(other);

  public override string ToString() => $"{base.ToString()} - Set All Dimension Bounds to {SetTo}";
}

[System.Windows.Data.ValueConversion(typeof(Enum), typeof(string))]
public class SetAllDimensionBoundsToTitleConverter : ModelProcessorControls.Converters.AbsEnumTranslationConverter
{
  /// <summary>
  /// The key embeds the enum's ToString result, so a value named N gives
  /// Tasks_SetAllDimensionBoundsTask_SetTo_N_Title, and an undefined numeric value such as 7 gives
  /// Tasks_SetAllDimensionBoundsTask_SetTo_7_Title.
  /// </summary>
  protected override string KeyForEnum(Enum e) => $"Tasks_SetAllDimensionBoundsTask_SetTo_{e}_Title";
}

[System.Windows.Data.ValueConversion(typeof(Enum), typeof(string))]
public class SetAllDimensionBoundsToDescriptionConverter : ModelProcessorControls.Converters.AbsEnumTranslationConverter
{
  /// <summary>
  /// Follows the same pattern as the title converter with a _Description suffix, so renaming an
  /// enum member changes both keys.
  /// </summary>
  protected override string KeyForEnum(Enum e) => $"Tasks_SetAllDimensionBoundsTask_SetTo_{e}_Description";
}
