/*
 * Converts a legacy setUserVariableDirect element according to its scope. Inside TaskResources it
 * becomes only a global user variable holding the given value. Elsewhere it becomes a set-variable
 * task with an optional increment, plus a global variable that is added only when none with that
 * name exists yet.
 */
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.ObservableCollectionExtensions;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.GlobalUserVariableTask;
using ModelProcessor.Tasks.SetUserVariable;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System;
using System.Linq;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("setUserVariableDirect")]
internal sealed class SetUserVariableDirect : AbsLegacyTask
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
        var name = ConsumeStringAttribute(taskNode, "name") ?? "";
        var value = ConsumeStringAttribute(taskNode, "value") ?? "";
        var incNo = ConsumeStringAttribute(taskNode, "incno") ?? "";
        // inc defaults to false, and incno is kept as raw text instead of being parsed as a
        // number.
        var inc = ConsumeBoolAttribute(taskNode, "inc") ?? false;
        if (scope == Scope.TaskResources)
        {
            var globalVarDM = new GlobalUserVariableDM { Name = name, Value = value };
            var globalVarVM = new GlobalUserVariableVM(globalVarDM);
            taskParameters.ApplyTo(globalVarVM);
            globalVarVM.Diagnostics.AddRange(CollectDiagnostics(taskNode));
            newTaskList.TaskResources.AddAndLinkChild(globalVarVM);
        }
        else
        {
            var dm = new SetUserVariableDM
            {
                Name = name,
                Value = value,
                Increment = inc,
                IncrementBy = incNo,
            };
            var vm = new SetUserVariableVM(dm);
            var globalVarVM = new GlobalUserVariableVM(new GlobalUserVariableDM { Name = name, Value = value });
            // One materialized array feeds the diagnostics of both the task and the global
            // variable.
            var diags = CollectDiagnostics(taskNode).ToArray();
            taskParameters.ApplyTo(vm);
            taskParameters.ApplyTo(globalVarVM);
            vm.Diagnostics.AddRange(diags);
            globalVarVM.Diagnostics.AddRange(diags);

            // Add to TaskResources if no matching GlobalUserVariable exists
            if (!newTaskList.TaskResources.FoldlDfs(
                    false,
                    (bool acc, TreeViewItemVM node) =>
                    {
                        // Once a match is found, the accumulator stays true for the rest of the
                        // depth-first walk.
                        if (acc) return true;
                        return node is GlobalUserVariableVM g
                            && g.Name.Equals(globalVarVM.Name, StringComparison.OrdinalIgnoreCase);
                    }
                ))
            {
                // The name match ignores case, so an existing "Count" keeps a new "count" from
                // being added; the task still uses its own spelling.
                newTaskList.TaskResources.AddAndLinkChild(globalVarVM);
            }

            // The task is attached after the resource check, and like the scope branch it leaves
            // null as the return value.
            newParent.AddAndLinkChild(vm);
        }

        return null;
    }
}
