using System.Collections.ObjectModel;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.Filters;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ReportUniversal;

/// <summary>
/// View model for <see cref="ReportUniversalTaskDM"/>.
/// </summary>
[SettingsView(typeof(ReportUniversalTaskView))]
public sealed class ReportUniversalTaskVM : AbsTaskVM {
    private readonly ReportUniversalTaskDM _dataModel;
    private AbsFilterNodeVM _reportConditionFilter;

    public ReportUniversalTaskVM(ReportUniversalTaskDM dm) : base(dm) {
        _dataModel = dm;
        _reportConditionFilter = FilterManager.GetInstance().DataModelToViewModel(dm.ReportConditionFilter);
        // The filter points back at this task, so replacing its type in the editor reaches the task.
        _reportConditionFilter.Parent = this;
    }

    public override ReportUniversalTaskDM DataModel => _dataModel;

    public string ReportName {
        get => _dataModel.ReportName;
        set => SetDmProperty(val => _dataModel.ReportName = val, ReportName, value);
    }

    public string ReportColumnTitle {
        get => _dataModel.ReportColumnTitle;
        set => SetDmProperty(val => _dataModel.ReportColumnTitle = val, ReportColumnTitle, value);
    }

    public string ReportValueTrue {
        get => _dataModel.ReportValueTrue;
        set => SetDmProperty(val => _dataModel.ReportValueTrue = val, ReportValueTrue, value);
    }

    public string ReportValueFalse {
        get => _dataModel.ReportValueFalse;
        set => SetDmProperty(val => _dataModel.ReportValueFalse = val, ReportValueFalse, value);
    }

    public bool ReportConditionFilterEnabled {
        get => _dataModel.ReportConditionFilterEnabled;
        set => SetDmProperty(val => _dataModel.ReportConditionFilterEnabled = val, ReportConditionFilterEnabled, value);
    }

    /// <summary>
    /// The model kinds the condition filter applies to.
    /// </summary>
    public ObservableCollection<CreoModelTypes> ReportConditionModelScope => _dataModel.ReportConditionModelScope;

    /// <summary>
    /// The condition filter; setting it stores the filter's data model in the task.
    /// </summary>
    public AbsFilterNodeVM ReportConditionFilter {
        get => _reportConditionFilter;
        set {
            if (Equals(value, _reportConditionFilter)) return;
            _dataModel.ReportConditionFilter = value.DataModel;
            SetProperty(ref _reportConditionFilter, value);
        }
    }
}
