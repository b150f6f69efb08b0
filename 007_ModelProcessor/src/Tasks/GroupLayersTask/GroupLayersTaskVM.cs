/*
 * View model for the layer grouping task. It exposes the data model's Names collection of
 * RegexValue entries and its GroupName, writing both through SetDmProperty.
 */
using GTViewModelPalette;
using ModelProcessorControls.DataClasses;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.Attributes;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.GroupLayersTask;

[SettingsView(typeof(GroupLayersTaskView))]
public sealed class GroupLayersTaskVM
    : AbsTaskVM
{
    private GroupLayersTaskDM _dataModel;

    public GroupLayersTaskVM(GroupLayersTaskDM dm) : base(dm)
    {
        _dataModel = dm;
    }

    /// <summary>
    /// The getter hands out the data model's own collection, so items added or removed in it change
    /// the model directly; only replacing the whole collection goes through SetDmProperty.
    /// </summary>
    public ObservableCollection< RegexValue > Names 
    { 
        get => _dataModel.Names; 
        set => SetDmProperty( val => _dataModel.Names = val, Names, value ); 
    }

    public string GroupName 
    { 
        get => _dataModel.GroupName; 
        set => SetDmProperty( val => _dataModel.GroupName = val, GroupName, value ); 
    }
}
