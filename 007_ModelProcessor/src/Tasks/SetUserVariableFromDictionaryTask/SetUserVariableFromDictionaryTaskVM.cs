/*
 * Exposes the source expression and target variable of the dictionary task to its settings view.
 * Getters read the data model directly, and setters go through SetDmProperty with a write lambda,
 * the current value and the new value.
 */
using System.Windows;
using CommunityToolkit.Mvvm.Input;
using GTViewModelPalette;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetUserVariableFromDictionaryTask;

[SettingsView(typeof(SetUserVariableFromDictionaryTaskView))]
public sealed class SetUserVariableFromDictionaryTaskVM : AbsTaskWithDictionaryVM
{
    /// <summary>
    /// Narrowed to the concrete data model and assigned only in the constructor.
    /// </summary>
    public override SetUserVariableFromDictionaryTaskDM DataModel { get; }

    public SetUserVariableFromDictionaryTaskVM(SetUserVariableFromDictionaryTaskDM dm) : base(dm)
    {
        DataModel = dm;
    }

    public string SourceExpression
    {
	    get => DataModel.SourceExpression;
	    set => SetDmProperty(val => DataModel.SourceExpression = val, SourceExpression, value);
    }

    public string TargetVariable
    {
	    get => DataModel.TargetVariable;
	    set => SetDmProperty(val => DataModel.TargetVariable = val, TargetVariable, value);
    }
}
