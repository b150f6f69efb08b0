/*
 * Stores which relation sets a relations report covers, whether their failure states are reported,
 * and the line pattern, serialized under the GTXmlField names. CloneFrom copies the base part and
 * then each setting, cloning the pattern. Clone applies CloneFrom to a new instance, and the typed
 * IDeepCopyable Clone casts that result. Equals accepts another instance only when the base part,
 * the four flags and the pattern all match.
 */
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.ReportRelationsTask;

/// <summary>
/// Report task that writes the relations and post-regeneration relations of a model (the lines matching
/// <see cref="MatchingLines"/>) and their failure states.
/// </summary>
[GTXmlType("ReportRelations")]
[Categorized(Category.Report)]
[TaskColor(TaskColor.Report)]
[TaskViewModel(typeof(ReportRelationsTaskVM))]
[TitleKey("Tasks_ReportRelationsTask_Title")]
[DescriptionKey("Tasks_ReportRelationsTask_Description")]
[TaskScope(Scope.Body)]
public sealed class ReportRelationsTaskDM : AbsReportTaskDM, IDeepCopyable<ReportRelationsTaskDM>, IEquatable<ReportRelationsTaskDM> {
    /// <summary>
    /// Defaults to all solid model kinds, built through the ObservableCollection constructor that
    /// takes a sequence.
    /// </summary>
    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
        new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

    [field: GTXmlField("ReportRelations")]
    public bool ReportRelations { get; set; }

    [field: GTXmlField("ReportPostRegenRelations")]
    public bool ReportPostRegenRelations { get; set; }

    [field: GTXmlField("FailureInRelations")]
    public bool FailureInRelations { get; set; }

    [field: GTXmlField("FailureInPostRegenRelations")]
    public bool FailureInPostRegenRelations { get; set; }

    [field: GTXmlField("MatchingLines")]
    public RegexValue MatchingLines { get; set; } = new RegexValue();

    /// <inheritdoc />
    public override void CloneFrom(object instance) {
        // Throws InvalidCastException for any other task type, before anything is copied.
        ReportRelationsTaskDM input = (ReportRelationsTaskDM) instance;
        base.CloneFrom(input);
        ReportRelations = input.ReportRelations;
        ReportPostRegenRelations = input.ReportPostRegenRelations;
        FailureInRelations = input.FailureInRelations;
        FailureInPostRegenRelations = input.FailureInPostRegenRelations;
        // The bool flags copy by value; the pattern goes through Clone instead of sharing the
        // source's RegexValue reference.
        MatchingLines = input.MatchingLines.Clone();
    }

    /// <inheritdoc />
    public override AbsTaskNodeDM Clone() {
        ReportRelationsTaskDM newDm = new ReportRelationsTaskDM();
        newDm.CloneFrom(this);
        return newDm;
    }

    ReportRelationsTaskDM IDeepCopyable<ReportRelationsTaskDM>.Clone() {
        return (ReportRelationsTaskDM) Clone();
    }

    /// <inheritdoc />
    public bool Equals(ReportRelationsTaskDM? other) {
        if (other is null) {
            return false;
        }

        // Because && binds tighter than ||, this reads as same instance OR (base matches AND every
        // field matches); the first false comparison short-circuits the rest.
        return ReferenceEquals(this, other) || base.Equals(other)
                                            && ReportRelations == other.ReportRelations
                                            && ReportPostRegenRelations == other.ReportPostRegenRelations
                                            && FailureInRelations == other.FailureInRelations
                                            && FailureInPostRegenRelations == other.FailureInPostRegenRelations
                                            && MatchingLines.Equals(other.MatchingLines);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj) {
        // Reference identity is checked first; null or an object of another type yields false
        // without reaching the typed overload.
        return ReferenceEquals(this, obj) || obj is ReportRelationsTaskDM other && Equals(other);
    }

    /// <inheritdoc />
    public override string ToString() {
        // The failure flags print as relations/post-regeneration, for example "failures:
        // True/False".
        return $"{base.ToString()} - Report Relations {MatchingLines} (relations: {ReportRelations}, post regeneration: {ReportPostRegenRelations}, failures: {FailureInRelations}/{FailureInPostRegenRelations})";
    }
}
