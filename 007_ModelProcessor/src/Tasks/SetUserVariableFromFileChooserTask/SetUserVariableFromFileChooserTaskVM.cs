/*
 * Exposes the file chooser task's five settings to its settings view. Each getter reads the data
 * model directly, and each setter passes a write lambda, the current value and the new value to
 * SetDmProperty. The view model stores nothing itself, so the view and the data model always see
 * the same values.
 */
using System.IO;
using System.Windows;
using CommunityToolkit.Mvvm.Input;
using GTViewModelPalette;
using ModelProcessor.Tasks.Attributes;
using Application = System.Windows.Application;

namespace ModelProcessor.Tasks.SetUserVariableFromFileChooserTask;

[SettingsView(typeof(SetUserVariableFromFileChooserTaskView))]
public sealed class SetUserVariableFromFileChooserTaskVM : AbsTaskVM
{
    /// <summary>
    /// Narrowed to the concrete data model so the properties need no casts; assigned only in the
    /// constructor.
    /// </summary>
    public override SetUserVariableFromFileChooserTaskDM DataModel { get; }

    public SetUserVariableFromFileChooserTaskVM(SetUserVariableFromFileChooserTaskDM dm) : base(dm)
    {
        // The base class receives the same instance, so both refer to one data model.
        DataModel = dm;
    }

    public string Name 
    { 
	    get => DataModel.Name;
	    set => SetDmProperty(val => DataModel.Name = val, Name, value);
    }

    public string Extensions 
    { 
	    get => DataModel.Extensions;
	    set => SetDmProperty(val => DataModel.Extensions = val, Extensions, value);
    }

    public FileChooserType Type 
    { 
	    get => DataModel.Type;
	    set => SetDmProperty(val => DataModel.Type = val, Type, value);
    }

    public string Path
    {
	    get => DataModel.Path;
	    set => SetDmProperty(val => DataModel.Path = val, Path, value);
    }

    public string Title
    {
	    get => DataModel.Title;
	    set => SetDmProperty(val => DataModel.Title = val, Title, value);
    }
}
