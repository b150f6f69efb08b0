/*
 * Wraps an ErrorTaskDM for its settings view. The three string properties read the data model
 * directly and write it only through SetDmProperty, passing a lambda plus the current and new
 * value, so the view model stores nothing beyond its reference to the model.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ErrorTask;

/// <summary>
/// Shows what was kept of a legacy task whose conversion failed.
/// </summary>
[SettingsView(typeof(ErrorTaskView))]
public sealed class ErrorTaskVM : AbsTaskVM
{
    private readonly ErrorTaskDM _dataModel;

    public ErrorTaskVM(ErrorTaskDM dm) : base(dm)
    {
        _dataModel = dm;
    }

    public string MarkupText
    {
        get => _dataModel.MarkupText;
        set => SetDmProperty(val => _dataModel.MarkupText = val, MarkupText, value);
    }

    public string LegacyType
    {
        get => _dataModel.LegacyType;
        set => SetDmProperty(val => _dataModel.LegacyType = val, LegacyType, value);
    }

    public string ErrorDescription
    {
        get => _dataModel.ErrorDescription;
        set => SetDmProperty(val => _dataModel.ErrorDescription = val, ErrorDescription, value);
    }
}
