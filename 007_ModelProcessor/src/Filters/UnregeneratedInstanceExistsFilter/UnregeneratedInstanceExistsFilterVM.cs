/*
 * View model for the unregenerated-instance filter, linked to its settings view by its attribute.
 * Its only setting, Recursive, lives on the data model kept from the constructor. Changes go
 * through SetDmProperty.
 */
namespace ModelProcessor.Filters.UnregeneratedInstanceExistsFilter;

[FilterSettingsView(typeof(UnregeneratedInstanceExistsFilterView))]
public sealed class UnregeneratedInstanceExistsFilterVM : AbsFilterVM
{
    private UnregeneratedInstanceExistsFilterDM _dataModel;

    public UnregeneratedInstanceExistsFilterVM(UnregeneratedInstanceExistsFilterDM dataModel) : base(dataModel)
    {
        _dataModel = dataModel;
    }

    /// <summary>
    /// The data model passed to the constructor.
    /// </summary>
    public override UnregeneratedInstanceExistsFilterDM DataModel => _dataModel;

    public bool Recursive
    {
        get => DataModel.Recursive;
        // Hands SetDmProperty a setter lambda plus the old and new values, so the base class
        // decides how the write is applied.
        set => SetDmProperty(val => DataModel.Recursive = val, DataModel.Recursive, value);
    }
}
