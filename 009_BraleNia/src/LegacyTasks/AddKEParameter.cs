/*
 * Converts a legacy addKEParameter element into an AddFeatureParameterTaskDM. The DM holds a
 * feature filter chosen by the feat attribute plus parameters read from numbered attributes. The
 * filter and the three flags are read first. Then the first count rows are scanned, and each row
 * with a non-empty name becomes one ParameterDM.
 */
using System.Xml;
using ModelProcessor.CommonSource;
using ModelProcessor.Filters;
using ModelProcessor.FeatureFilters;
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessor.FeatureFilters.NameFeatureFilter;
using ModelProcessor.FeatureFilters.TypeFeatureFilter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.AddFeatureParameterTask;
using ModelProcessor.Tasks.AddParameterTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource.Diagnostics;
using BraleNia.Converter;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using ModelProcessor;
using ModelProcessor.CommonSource.MPZViewModels;
using System.Runtime.CompilerServices;

namespace BraleNia.LegacyTasks;

[LegacyTask("addKEParameter")]
internal sealed class AddKEParameter : AbsLegacyTask {
    protected override AbsTaskNodeVM ConvertTask( [DisallowNull] XmlElement taskNode, AbsTaskGroupVM? newParent, 
        MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters,
        IChildrenConverter childrenConverter) {
        // Fetch filter
        AllFeatureFilterDM filterNode = new();
        // The name pattern and the feature type are both read whatever feat selects. featname
        // falls back to an empty RegexValue, and feattype falls back to the enum value 0.
        RegexValue regString = ConsumeRegexValueAttribute(taskNode, "featname") ?? new RegexValue();
        FeatureType type = ConsumeFeatureTypeAttribute(taskNode, "feattype") ?? 0;
        ConsumeStringAttribute(taskNode, "featid");
        // feat selects the filter. A value of 1, which is also the default when the attribute is
        // absent, filters by name. A value of 2 filters by type. Any other value leaves the
        // AllFeatureFilterDM with no children.
        int by = ConsumeIntAttribute(taskNode, "feat") ?? 1;
        switch (by) {
            case 1: {
                filterNode.Children.Add(new NameFeatureFilterDM {MatchName = regString});
                break;
            }
            case 2: {
                filterNode.Children.Add(new TypeFeatureFilterDM {FilterType = type});
                break;
            }
            default: break;
        }
        
        AddFeatureParameterTaskDM dm = new AddFeatureParameterTaskDM {
            FeatureFilter = filterNode,
            ReplaceDescription = ConsumeBoolAttribute(taskNode, "descr") ?? false,
            ReplaceDesignated = ConsumeBoolAttribute(taskNode, "desig") ?? false,
            AddToFamilyTable = ConsumeBoolAttribute(taskNode, "forInstances") ?? false
        };
        // Fetch parameters
        int count = ConsumeIntAttribute(taskNode, "count") ?? 100;
        // Rows are addressed by suffix, from name_0 to name_{count-1}, with count defaulting to
        // 100. A row whose name is empty or missing is skipped without ending the loop. For
        // example, with count 3 and only name_0 and name_2 set, the task gets two parameters.
        for (int i = 0; i < count; i++) {
            ParameterDM param = new() {
                Name = ConsumeRegexValueAttribute(taskNode, $"name_{i}") ?? new RegexValue(""),
            };
            if (param.Name.IsEmpty()) {
                continue;
            }
            param.Value = ConsumeStringAttribute(taskNode, $"value_{i}") ?? "";
            // Type strings must match exactly. A missing or unrecognised value such as 'double'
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
        
        return new AddFeatureParameterTaskVM(dm);
    }
}
