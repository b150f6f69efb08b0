/*
 * Converts a legacy addMaterialParameter element into an AddMaterialParameterTaskDM made of two
 * replace flags and parameter rows read from numbered attributes. Rows are handled the same way as
 * in the feature-parameter converter, but no feature filter is built.
 */
using System.Xml;
using ModelProcessor;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.AddMaterialParameterTask;
using ModelProcessor.Tasks.AddParameterTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace BraleNia.LegacyTasks;

[LegacyTask("addMaterialParameter")]
internal sealed class AddMaterialParameter : AbsLegacyTask {
    protected override AbsTaskNodeVM ConvertTask( [DisallowNull] XmlElement taskNode, AbsTaskGroupVM? newParent, 
        MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters,
        IChildrenConverter childrenConverter) {
        AddMaterialParameterTaskDM dm = new AddMaterialParameterTaskDM {
            ReplaceDescription = ConsumeBoolAttribute(taskNode, "descr") ?? false,
            ReplaceDesignated = ConsumeBoolAttribute(taskNode, "desig") ?? false,
        };
        // Fetch parameters
        int count = ConsumeIntAttribute(taskNode, "count") ?? 100;
        // Up to count rows are scanned, 100 when the attribute is absent. Empty names are skipped,
        // so count 2 with only name_1 set produces one parameter.
        for (int i = 0; i < count; i++) {
            ParameterDM param = new() {
                Name = ConsumeRegexValueAttribute(taskNode, $"name_{i}") ?? new(""),
            };
            if (param.Name.IsEmpty()) {
                continue;
            }
            param.Value = ConsumeStringAttribute(taskNode, $"value_{i}") ?? "";
            // The match is exact and case-sensitive. Anything else, including a missing type_i,
            // becomes StringType.
            param.Type = ConsumeStringAttribute(taskNode, $"type_{i}") switch {
                "String" => ParameterType.StringType,
                "Double" => ParameterType.DoubleType,
                "Integer" => ParameterType.IntegerType,
                "Boolean" => ParameterType.BooleanType,
                _ => ParameterType.StringType,
            };
            param.Description = ConsumeStringAttribute(taskNode, $"description_{i}") ?? "";
            param.IsDesignated = ConsumeBoolAttribute(taskNode, $"designated_{i}") ?? false;
            // An absent unit leaves the default value of the unit type.
            param.Unit = ConsumeUnitAttribute(taskNode, $"unit_{i}") ?? default;
            dm.Parameters.Add(param);
        }
        return new AddMaterialParameterTaskVM(dm);
    }
}
