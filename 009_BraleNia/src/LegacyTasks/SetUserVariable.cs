/*
 * Turns one legacy setUserVariable element into a prompt task under newParent, plus a global user
 * variable of the same name with an empty value in the task list's TaskResources. All attributes
 * are read first, then varType picks the shape. Types 1 to 3 add a text, combo or check box input
 * after a description label, type 4 keeps only the label, and 5 and above build a file or folder
 * chooser instead. Each created object gets the same task parameters and the same diagnostics
 * array. Nothing is returned because everything is attached in place.
 */
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.ObservableCollectionExtensions;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetUserVariableFromFileChooserTask;
using ModelProcessor.Tasks.SetUserVariableFromUserInputTask;
using ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor;
using ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.CheckBox;
using ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.ComboBox;
using ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.Label;
using ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.PresetComboBox;
using ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.TextInput;
using ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor.TwoColumnLabel;
using ModelProcessor.Tasks.GlobalUserVariableTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls.DataGridPresets;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System.Linq;
using System.Xml;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converts <c>setUserVariable</c> legacy task nodes to a user input task
/// (with the appropriate dialog element based on variable type) or a file chooser task,
/// plus a matching global user variable.
/// </summary>
[LegacyTask("setUserVariable")]
internal sealed class SetUserVariable : AbsLegacyTask
{
    protected override AbsTaskNodeVM? ConvertTask(
        XmlElement taskNode,
        AbsTaskGroupVM newParent,
        MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter
    )
    {
        var varName = ConsumeStringAttribute(taskNode, "varName") ?? "";
        // varDescc says how many varDesc_N lines to read; a missing count reads as 0, so the
        // description stays empty.
        var count = ConsumeIntAttribute(taskNode, "varDescc") ?? 0;
        var description = "";
        // Lines are joined with a newline only between entries, so varDescc 2 with varDesc_0
        // "Size" and varDesc_1 "mm" gives "Size\nmm". A missing entry adds nothing, because
        // appending null to a string leaves it unchanged.
        for (var i = 0; i < count; i++)
        {
            if (description.Length > 0) description += "\n";
            description += ConsumeStringAttribute(taskNode, $"varDesc_{i}");
        }

        // The description label is added first, so it is the dialog's first child in every input
        // branch.
        var dialogDM = new SetUserVariableFromUserInputTaskDM();
        dialogDM.Dialog.Children.Add(
            new UserInputDialogTwoColumnLabelDM { Heading = "Description", LabelContent = description }
        );

        var extension = ConsumeStringAttribute(taskNode, "extension") ?? "";
        var varValue = ConsumeStringAttribute(taskNode, "varValue") ?? "";

        // Gathers the combo entries used by type 2; the inner block only scopes comboCount and the
        // loop variables.
        var values = new System.Collections.ObjectModel.ObservableCollection<StringTuple>();
        {
            var comboCount = ConsumeIntAttribute(taskNode, "combo_c") ?? 0;
            for (var i = 0; i < comboCount; i++)
            {
                var name = ConsumeStringAttribute(taskNode, $"combo_name_{i}");
                var value = ConsumeStringAttribute(taskNode, $"combo_value_{i}");
                // Entries with a missing or empty name are dropped and a missing value becomes an
                // empty string, so combo_c 3 with no combo_name_1 yields two entries.
                if (!string.IsNullOrEmpty(name))
                    values.Add(new StringTuple { First = name, Second = value ?? "" });
            }
        }

        var checkDef = ConsumeBoolAttribute(taskNode, "check_def") ?? false;
        var checkTrue = ConsumeStringAttribute(taskNode, "check_true") ?? "";
        var checkFalse = ConsumeStringAttribute(taskNode, "check_false") ?? "";
        var comboAutoSel = ConsumeIntAttribute(taskNode, "combo_autosel") ?? 0;
        // A missing varType reads as 0, which falls to the default branch and gets the
        // unsupported-type label.
        var varType = ConsumeIntAttribute(taskNode, "varType") ?? 0;

        switch (varType)
        {
            case 1:
                dialogDM.Dialog.Children.Add(
                    new UserInputDialogTextInputDM { UserVariableName = varName, DefaultValue = varValue }
                );
                break;
            case 2:
                // Any non-zero combo_autosel replaces the listed combo values with a preset list (the
                // first preset; the legacy simulation-name list has no counterpart), and the
                // collected values are then not used.
                dialogDM.Dialog.Children.Add(comboAutoSel != 0
                    ? new UserInputDialogPresetComboBoxDM { UserVariableName = varName, Preset = ComboBoxPreset.AllDrawingModels }
                    : new UserInputDialogComboBoxDM { UserVariableName = varName, Values = values }
                );
                break;
            case 3:
                dialogDM.Dialog.Children.Add(new UserInputDialogCheckBoxDM
                {
                    UserVariableName = varName,
                    DefaultValue = checkDef,
                    CheckedValue = checkTrue,
                    UncheckedValue = checkFalse,
                });
                break;
            // Here varType is 4 or above, or 0 and below; only values up to 3 get the unsupported
            // label, so type 4 leaves the dialog with just the description.
            default:
                if (varType <= 3)
                {
                    dialogDM.Dialog.Children.Add(new UserInputDialogLabelDM
                    {
                        LabelContent = "Unsupported variable type",
                    });
                }
                break;
        }

        // This branch covers types 1 to 3 and also zero or negative types, which carry the
        // unsupported label.
        if (varType <= 3)
        {
            // Wrap in SetUserVariableFromUserInputTask
            var vm = new SetUserVariableFromUserInputTaskVM(dialogDM);
            // ToArray evaluates the diagnostics once, so the same entries can be added to both the
            // task and the global variable.
            var defaultDiagnostics = CollectDiagnostics(taskNode).ToArray();
            taskParameters.ApplyTo(vm);
            vm.Diagnostics.AddRange(defaultDiagnostics);
            newParent.AddAndLinkChild(vm);

            // Mirror as GlobalUserVariable in TaskResources
            var globalVarDM = new GlobalUserVariableDM { Name = varName, Value = "" };
            var globalVarVM = new GlobalUserVariableVM(globalVarDM);
            taskParameters.ApplyTo(globalVarVM);
            globalVarVM.Diagnostics.AddRange(defaultDiagnostics);
            newTaskList.TaskResources.AddAndLinkChild(globalVarVM);
        }
        else if (varType == 4)
        {
            // Type 4 builds the same input task as the branch above, but its dialog holds only the
            // description label.
            var dialogVM = new SetUserVariableFromUserInputTaskVM(dialogDM);
            var defaultDiagnostics = CollectDiagnostics(taskNode).ToArray();
            taskParameters.ApplyTo(dialogVM);
            dialogVM.Diagnostics.AddRange(defaultDiagnostics);
            newParent.AddAndLinkChild(dialogVM);

            var globalVarDM = new GlobalUserVariableDM { Name = varName, Value = "" };
            var globalVarVM = new GlobalUserVariableVM(globalVarDM);
            taskParameters.ApplyTo(globalVarVM);
            globalVarVM.Diagnostics.AddRange(defaultDiagnostics);
            newTaskList.TaskResources.AddAndLinkChild(globalVarVM);
        }
        else
        {
            // varType 5 and above: file chooser variants
            var fileAndFolderChooserDM = new SetUserVariableFromFileChooserTaskDM
            {
                Extensions = extension,
                Path = varValue,
                Type = varType switch
                {
                    7 => FileChooserType.FileOpen,
                    5 => FileChooserType.FolderOpen,
                    6 => FileChooserType.FileSave,
                    _ => FileChooserType.FileOpen,
                },
            };
            // In the mapping above, 5 opens a folder, 6 saves a file, and 7 or any higher value
            // opens a file. extension fills Extensions and varValue fills Path.
            var fileAndFolderChooserVM = new SetUserVariableFromFileChooserTaskVM(fileAndFolderChooserDM);
            var defaultDiagnostics = CollectDiagnostics(taskNode).ToArray();
            taskParameters.ApplyTo(fileAndFolderChooserVM);
            fileAndFolderChooserVM.Diagnostics.AddRange(defaultDiagnostics);
            newParent.AddAndLinkChild(fileAndFolderChooserVM);

            var globalVarDM = new GlobalUserVariableDM { Name = varName, Value = "" };
            var globalVarVM = new GlobalUserVariableVM(globalVarDM);
            taskParameters.ApplyTo(globalVarVM);
            globalVarVM.Diagnostics.AddRange(defaultDiagnostics);
            newTaskList.TaskResources.AddAndLinkChild(globalVarVM);
        }

        // Returns null because the tasks were already attached through AddAndLinkChild above.
        return null;
    }
}
