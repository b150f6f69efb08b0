/*
 * Keeps a legacy task whose conversion failed: the original markup, the legacy type name and the
 * error text, each serialized as its own XML field. CloneFrom copies these three strings, then
 * lets the base copy the shared state. Equality requires the base state and all three strings to
 * match. ToString puts all of it into a single line for diagnostics.
 */
using System.Collections.ObjectModel;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ErrorTask;

[GTXmlType("Error")]
[Categorized(Category.ModelProcessor)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(ErrorTaskVM))]
[TitleKey("Tasks_ErrorTask_Title")]
[DescriptionKey("Tasks_ErrorTask_Description")]
[TaskScope(Scope.Header, Scope.Body, Scope.Footer, Scope.Resources)]
[Since(2025, 7, 29)]
[HideFromPalette("This is an internal marker task for converted legacy tasks that threw an error during conversion and should only be created by conversion tools.")]
public sealed class ErrorTaskDM : AbsTaskDM, IDeepCopyable<ErrorTaskDM>, IEquatable<ErrorTaskDM>
{
    /// <summary>
    /// Raw markup of the legacy task, kept as the text it arrived in.
    /// </summary>
    [field: GTXmlField("MarkupText")]
    public string MarkupText { get; set; } = "";

    /// <summary>
    /// Name of the legacy task type that failed to convert.
    /// </summary>
    [field: GTXmlField("LegacyType")]
    public string LegacyType { get; set; } = "";

    /// <summary>
    /// Error text recorded when conversion failed.
    /// </summary>
    [field: GTXmlField("ErrorDescription")]
    public string ErrorDescription { get; set; } = "";

    /// <summary>
    /// Empty by default, so no model kind is preselected.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new();

    public override void CloneFrom(object instance)
    {
        var dm = (ErrorTaskDM)instance;
        // Strings are immutable, so assigning them gives the clone its own values without any
        // further copying.
        MarkupText = dm.MarkupText;
        LegacyType = dm.LegacyType;
        ErrorDescription = dm.ErrorDescription;

        base.CloneFrom(dm);
    }

    public override AbsTaskNodeDM Clone()
    {
        var clone = new ErrorTaskDM();
        clone.CloneFrom(this);

        return clone;
    }

    ErrorTaskDM IDeepCopyable<ErrorTaskDM>.Clone()
    {
        return (ErrorTaskDM)Clone();
    }

    public bool Equals(ErrorTaskDM? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;

        // string.Equals is ordinal and case-sensitive, so markup differing only in letter case
        // makes the tasks unequal.
        return
        base.Equals(other)
        && MarkupText.Equals(other.MarkupText)
        && LegacyType.Equals(other.LegacyType)
        && ErrorDescription.Equals(other.ErrorDescription)
        ;
    }
    public override bool Equals(object? obj)
    {
        return ReferenceEquals(this, obj) || obj is ErrorTaskDM other && Equals(other);
    }
    public override string ToString()
    {
        // Embeds the full markup, so the result can be as long as the stored XML.
        return $"{base.ToString()} - Error Legacy Task \"{LegacyType}\": {ErrorDescription} from XML: {MarkupText}";
    }
}
