/*
 * Base view model for a filter tree node: it reads and writes its settings through the abstract
 * DataModel and holds a Parent with change notification.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Messaging;
using GTTreeView.ViewModel;
using ModelProcessor.CommonSource.Managers;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using ModelProcessor.CommonSource.Diagnostics;

namespace ModelProcessor.Filters;

public abstract class AbsFilterNodeVM: ModelBase, AbsGTTreeVM
{
    private ModelBase? _parent;
    public abstract AbsFilterNodeDM DataModel { get; }

    /// <summary>
    /// Real filter nodes are never placeholders, so they count toward data-model indices when a
    /// parent maps view positions.
    /// </summary>
    public bool IsPlaceholderNode => false;

    public ModelBase? Parent
    {
        get => _parent;
        set => SetProperty(ref _parent, value);
    }

    public bool IsNegated
    {
        get => DataModel.IsNegated;
        set
        {
            // SettingsName is raised as well because its getter reads from the data model being
            // changed.
            SetDmProperty(val => DataModel.IsNegated = val, DataModel.IsNegated, value);
            OnPropertyChanged(nameof(SettingsName));
        }
    }

    public string SettingsName
    {
        get => DataModel.DisplayName;
        // Reading returns DataModel.DisplayName while writing sets UserDefinedName, so the two
        // values need not match.
        set => UserDefinedName = value;
    }

    public string UserDefinedName
    {
        // A null user-defined name reads as an empty string.
        get => DataModel.UserDefinedName ?? "";
        set
        {
            SetDmProperty(val => DataModel.UserDefinedName = val, DataModel.UserDefinedName, value);
            OnPropertyChanged(nameof(SettingsName));
        }
    }

    public ObservableCollection<AbsDiagnostics> Diagnostics => DataModel.Diagnostics;
}
