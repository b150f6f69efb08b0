/*
 * View model for the global user variable task. Name and Value read from the data model and write
 * back through SetDmProperty. Multiline is view-only state and is never stored in the data model.
 */
using GTViewModelPalette;
using ModelProcessor.Tasks.Attributes;
using System.Windows.Controls;
using CommunityToolkit.Mvvm.ComponentModel;

namespace ModelProcessor.Tasks.GlobalUserVariableTask;

[SettingsView(typeof(GlobalUserVariableView))]
public sealed class GlobalUserVariableVM
    : AbsTaskVM
{
    private bool _multiline;
    private readonly GlobalUserVariableDM _dataModel;

    public GlobalUserVariableVM( GlobalUserVariableDM dm )
        : base( dm )
    {
        _dataModel = dm;
        // Starts true when the stored value already contains a line feed, for example "a\nb" gives
        // true and "ab" gives false; a null value is treated as empty.
        _multiline = ( _dataModel.Value ?? "" ).Contains( '\n' );
    }

    public string Name
    {
        get => _dataModel.Name;
        set => SetDmProperty( val => _dataModel.Name = val, Name, value );
    }

    public string Value
    {
        get => _dataModel.Value;
        set => SetDmProperty( val => _dataModel.Value = val, Value, value );
    }

    public bool Multiline
    {
        get => _multiline;
        set
        {
            // Turning the flag off leaves Value unchanged, even if it still holds line feeds.
            SetProperty( ref _multiline, value );
        }
    }
}
