/*
 * Converts a legacy addModelParameter XML element into an add-parameter task. Three bool
 * attributes set options on the data model. Then up to count numbered attribute groups (name_i,
 * value_i, type_i, description_i, designated_i, unit_i) become parameter rows. The finished data
 * model is wrapped in a view model and returned from ConvertTask.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("addModelParameter")]
    internal sealed class AddModelParameter : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            ModelProcessor.Tasks.AddParameterTask.AddParameterTaskDM dm = new()
            {
                // @descr — ReplaceDescription bool, default false
                ReplaceDescription = ConsumeBoolAttribute(taskNode, "descr") ?? false,
                // @desig — ReplaceDesignated bool, default false
                ReplaceDesignated = ConsumeBoolAttribute(taskNode, "desig") ?? false,
                // @forInstances — AddToFamilyTable bool, default false
                AddToFamilyTable = ConsumeBoolAttribute(taskNode, "forInstances") ?? false,
            };

            // @count — number of parameters, default 100
            int count = ConsumeIntAttribute(taskNode, "count") ?? 100;
            // Indices run from 0 to count-1 with no early stop, so a gap is allowed. For example,
            // with rows 0 and 2 filled and row 1 absent, the loop still yields two parameters,
            // kept in index order.
            for (int i = 0; i < count; i++)
            {
                // An absent name_i becomes an empty RegexValue, so the emptiness check below drops
                // the row. The value, type and remaining attributes of that index are then never
                // read.
                ModelProcessor.Tasks.AddParameterTask.ParameterDM param = new()
                {
                    // @name_{i} — RegexValueAttr
                    Name = ConsumeRegexValueAttribute(taskNode, "name_" + i.ToString()) ?? new RegexValue(""),
                };

                // Skip empty rows
                if (param.Name.IsEmpty()) continue;

                // @value_{i} — string
                param.Value = ConsumeStringAttribute(taskNode, "value_" + i.ToString()) ?? "";

                // @type_{i} — string: String/Double/Integer/Boolean
                string? type_i = ConsumeStringAttribute(taskNode, "type_" + i.ToString());
                // Matching is exact and case-sensitive. An absent type_i, or a value such as
                // "double", falls to the default branch and the parameter gets the string type.
                switch (type_i)
                {
                    case "String": param.Type = ModelProcessor.Tasks.AddParameterTask.ParameterType.StringType; break;
                    case "Double": param.Type = ModelProcessor.Tasks.AddParameterTask.ParameterType.DoubleType; break;
                    case "Integer": param.Type = ModelProcessor.Tasks.AddParameterTask.ParameterType.IntegerType; break;
                    case "Boolean": param.Type = ModelProcessor.Tasks.AddParameterTask.ParameterType.BooleanType; break;
                    default: param.Type = ModelProcessor.Tasks.AddParameterTask.ParameterType.StringType; break;
                }

                // @description_{i} — string
                param.Description = ConsumeStringAttribute(taskNode, "description_" + i.ToString()) ?? "";

                // @designated_{i} — bool
                param.IsDesignated = ConsumeBoolAttribute(taskNode, "designated_" + i.ToString()) ?? false;

                // @unit_{i} — unit
                param.Unit = ConsumeUnitAttribute(taskNode, "unit_" + i.ToString()).GetValueOrDefault();

                // Only rows that passed the name check reach here, so the list holds no entries
                // with an empty name. Unit uses GetValueOrDefault, so an absent unit_i stores the
                // default of the unit type rather than null.
                dm.Parameters.Add(param);
            }

            return new ModelProcessor.Tasks.AddParameterTask.AddParameterTaskVM(dm);
        }
    }
}
