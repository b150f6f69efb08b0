/*
 * Holds the settings of a report task: a report name, a column title, texts for the true and false
 * cases, an optional condition filter and a model-kind scope for that condition. Attributes
 * register the type for XML serialization, the task category, colour, view model, help and
 * header/body/footer scopes. CloneFrom copies the base state first and then each field,
 * deep-copying the filter and scope. Clone builds a fresh instance and fills it through CloneFrom.
 * Equals compares the base state and every field, with the condition scope compared in order.
 */
using System.Collections.ObjectModel;
using System.Linq;
using ModelProcessor.CommonSource;
using ModelProcessor.Filters;
using ModelProcessor.UI;
using ModelProcessorControls.DataClasses;
using ModelProcessor.Filters.ComplexFilters;
using ModelProcessor.Tasks.Attributes;
using Newtonsoft.Json;
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using System;
namespace ModelProcessor.Tasks.ReportUniversal;

[GTXmlType("ReportUniversal")]
[Categorized(Category.Report)]
[TaskColor(TaskColor.Report)]
[TaskViewModel(typeof(ReportUniversalTaskVM))]
[TitleKey("Tasks_ReportUniversalTask_Title")]
[DescriptionKey("Tasks_ReportUniversalTask_Description")]
[TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
[HelpKey("mp_Task_ReportUniversal")]
[Since(2024,04,08)]
public sealed class ReportUniversalTaskDM : AbsTaskDM, IDeepCopyable<ReportUniversalTaskDM>, IEquatable<ReportUniversalTaskDM> {
    [field: GTXmlField("ReportName")]
    public string ReportName { get; set; } = "";

    [field: GTXmlField("ReportColumnTitle")]
    public string ReportColumnTitle { get; set; } = "";

    [field: GTXmlField("ReportValueTrue")]
    public string ReportValueTrue { get; set; } = "";

    [field: GTXmlField("ReportValueFalse")]
    public string ReportValueFalse { get; set; } = "";

    /// <summary>
    /// Defaults to an AnyFilterDM, so a new instance has a filter; CloneFrom and Equals call into
    /// it without a null check.
    /// </summary>
    [field: GTXmlField("ReportConditionFilter")]
    public AbsFilterNodeDM ReportConditionFilter { get; set; } = new AnyFilterDM();

    [field: GTXmlField("ReportConditionFilterEnabled")]
    public bool ReportConditionFilterEnabled { get; set; } = false;

    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new([.. CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v))]);

    /// <summary>
    /// This is built as a separate collection from CreoModelScope, so editing one scope leaves the
    /// other unchanged.
    /// </summary>
    [field: GTXmlField("ReportConditionModelScope")]
    public ObservableCollection<CreoModelTypes> ReportConditionModelScope { get; set; } = new([.. CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v))]);

    /// <inheritdoc />
#pragma warning disable CS8765
    public override void CloneFrom(object instance) {
        // A non-matching instance fails this cast with InvalidCastException before any field is
        // copied.
        ReportUniversalTaskDM input = (ReportUniversalTaskDM) instance;
        base.CloneFrom(input);
        ReportName = input.ReportName;
        ReportColumnTitle = input.ReportColumnTitle;
        ReportValueTrue = input.ReportValueTrue;
        ReportValueFalse = input.ReportValueFalse;
        // The filter is cloned so that the copy and the source never share one filter tree.
        ReportConditionFilter = input.ReportConditionFilter.Clone();
        ReportConditionFilterEnabled = input.ReportConditionFilterEnabled;
        // Builds a new collection of cloned elements, so adding to or editing the copy's scope
        // leaves the source untouched.
        ReportConditionModelScope = new ObservableCollection<CreoModelTypes>(input.ReportConditionModelScope.Select(s => s.Clone()));

    }
#pragma warning restore CS8765

    /// <inheritdoc />
    public override AbsTaskNodeDM Clone() {
        ReportUniversalTaskDM newDm = new ReportUniversalTaskDM();
        // Copying runs only through CloneFrom, so a field added to this class must also be copied
        // there or it is lost in clones.
        newDm.CloneFrom(this);
        return newDm;
    }

    ReportUniversalTaskDM IDeepCopyable<ReportUniversalTaskDM>.Clone() {
        return (ReportUniversalTaskDM) Clone();
    }

    /// <inheritdoc />
    public bool Equals(ReportUniversalTaskDM? other) {
        if (other is null) {
            return false;
        }

        // && binds tighter than ||, so the same reference returns true at once; the leading true
        // has no effect. Strings compare by ordinal, case-sensitive Equals, and the scope uses
        // SequenceEqual, so [Part, Assembly] differs from [Assembly, Part].
        return ReferenceEquals(this, other) || true
                                            && base.Equals(other)
                                            && ReportName.Equals(other.ReportName)
                                            && ReportColumnTitle.Equals(other.ReportColumnTitle)
                                            && ReportValueTrue.Equals(other.ReportValueTrue)
                                            && ReportValueFalse.Equals(other.ReportValueFalse)
                                            && ReportConditionFilter.Equals(other.ReportConditionFilter)
                                            && ReportConditionFilterEnabled.Equals(other.ReportConditionFilterEnabled)
                                            && ReportConditionModelScope.SequenceEqual(other.ReportConditionModelScope);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj) {
        // Delegates to the typed overload only when obj is this exact sealed type; otherwise the
        // result is false.
        return ReferenceEquals(this, obj) || obj is ReportUniversalTaskDM other && Equals(other);
    }

    /// <inheritdoc />
    public override string ToString() {
        // With the filter enabled the text reads like "... Filter (Enabled) <filter> <kinds> true
        // => "yes" / false => "no"".
        string filterStatus = ReportConditionFilterEnabled ? "Enabled" : "Disabled";
        return
            $"{base.ToString()} - Report Universal into {ReportName} \"{ReportColumnTitle}\": Filter ({filterStatus}) {ReportConditionFilter} {string.Join(", ", ReportConditionModelScope)} true => \"{ReportValueTrue}\" / false => \"{ReportValueFalse}\"";
    }
}
