/*
 * View model for the Creo version filter settings. Each bool property reads its flag directly from
 * the CreoVersionFilterDM. Writes go through the base SetDmProperty, which receives a setter
 * lambda, the current data model value and the new value.
 */
using ModelProcessor.CommonSource;

namespace ModelProcessor.Filters.CreoVersionFilter;

/// <summary>
/// Provides bindings for the Filter Settings View of the Creo Version Filter.
/// </summary>
[FilterSettingsView(typeof(CreoVersionFilterView))]
public sealed class CreoVersionFilterVM : AbsFilterVM
{
    /// <summary>
    /// Typed reference to the same data model that is passed to the base constructor, so the
    /// properties can reach the version flags without a cast.
    /// </summary>
    private CreoVersionFilterDM _dataModel;

    public CreoVersionFilterVM(CreoVersionFilterDM dataModel) : base(dataModel)
    {
        _dataModel = dataModel;
    }

    public bool CreoVersion9Enabled
    {
        get => this._dataModel.CreoVersion9Enabled;
        // The same read-and-SetDmProperty pattern repeats for every version flag below.
        set => SetDmProperty(val => this._dataModel.CreoVersion9Enabled = val, this._dataModel.CreoVersion9Enabled, value);
    }

    public bool CreoVersion10Enabled
    {
        get => this._dataModel.CreoVersion10Enabled;
        set => SetDmProperty(val => this._dataModel.CreoVersion10Enabled = val, this._dataModel.CreoVersion10Enabled, value);
    }

    public bool CreoVersion11Enabled
    {
        get => this._dataModel.CreoVersion11Enabled;
        set => SetDmProperty(val => this._dataModel.CreoVersion11Enabled = val, this._dataModel.CreoVersion11Enabled, value);
    }

    public bool CreoVersion12Enabled
    {
        get => this._dataModel.CreoVersion12Enabled;
        set => SetDmProperty(val => this._dataModel.CreoVersion12Enabled = val, this._dataModel.CreoVersion12Enabled, value);
    }

    public bool CreoVersion13Enabled
    {
        get => this._dataModel.CreoVersion13Enabled;
        set => SetDmProperty(val => this._dataModel.CreoVersion13Enabled = val, this._dataModel.CreoVersion13Enabled, value);
    }
}
