/*
 * Binds the relations report settings, four flags and the matching-line pattern, to a
 * ReportRelationsTaskDM. Each is read from the data model and written through SetDmProperty; the
 * class holds no state beyond the typed reference.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.ReportRelationsTask;

/// <summary>
/// View model for <see cref="ReportRelationsTaskDM"/>.
/// </summary>
[SettingsView(typeof(ReportRelationsTaskView))]
public sealed class ReportRelationsTaskVM : AbsReportTaskVM {
    private readonly ReportRelationsTaskDM _dataModel;

    public ReportRelationsTaskVM(ReportRelationsTaskDM dm) : base(dm) {
        _dataModel = dm;
    }

    public bool ReportRelations {
        get => _dataModel.ReportRelations;
        // SetDmProperty receives the setter delegate, the value now in the data model and the
        // requested one; the other setters follow the same shape.
        set => SetDmProperty(val => _dataModel.ReportRelations = val, ReportRelations, value);
    }

    public bool ReportPostRegenRelations {
        get => _dataModel.ReportPostRegenRelations;
        set => SetDmProperty(val => _dataModel.ReportPostRegenRelations = val, ReportPostRegenRelations, value);
    }

    public bool FailureInRelations {
        get => _dataModel.FailureInRelations;
        set => SetDmProperty(val => _dataModel.FailureInRelations = val, FailureInRelations, value);
    }

    public bool FailureInPostRegenRelations {
        get => _dataModel.FailureInPostRegenRelations;
        set => SetDmProperty(val => _dataModel.FailureInPostRegenRelations = val, FailureInPostRegenRelations, value);
    }

    public RegexValue MatchingLines {
        get => _dataModel.MatchingLines;
        set => SetDmProperty(val => _dataModel.MatchingLines = val, MatchingLines, value);
    }
}
