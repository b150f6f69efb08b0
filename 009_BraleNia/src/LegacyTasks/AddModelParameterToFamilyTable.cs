/*
 * Converts a legacy addModelParameterToFamilyTable element into the same add-parameter task, but
 * from a fixed set of thirteen switches instead of numbered rows. Each switch is a bool attribute.
 * ConvertTask calls ConsumeAndAddParameter once per switch name, and each enabled switch appends a
 * parameter with a generated name to the shared data model. The list order therefore follows the
 * call order.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using System;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    [LegacyTask("addModelParameterToFamilyTable")]
    internal sealed class AddModelParameterToFamilyTable : AbsLegacyTask
    {
        /// <summary>
        /// An absent or false attribute adds nothing. The name is built from the suffix: "source"
        /// gives PRO_MP_SOURCE, and any other suffix gives PRO_MP_ALT_ plus the upper-cased suffix,
        /// so "cogx" becomes PRO_MP_ALT_COGX. Only Name is set; the rest of the parameter keeps its
        /// defaults.
        /// </summary>
        private static void ConsumeAndAddParameter(XmlElement taskNode, string paramSuffix, ModelProcessor.Tasks.AddParameterTask.AddParameterTaskDM dm)
        {
            bool enabled = ConsumeBoolAttribute(taskNode, paramSuffix) ?? false;
            if (!enabled) return;

            ModelProcessor.Tasks.AddParameterTask.ParameterDM param = new()
            {
                Name = new RegexValue(paramSuffix.Equals("source", StringComparison.OrdinalIgnoreCase) ? "PRO_MP_" + paramSuffix.ToUpperInvariant() : "PRO_MP_ALT_" + paramSuffix.ToUpperInvariant()),
            };
            dm.Parameters.Add(param);
        }

        protected override AbsTaskNodeVM ConvertTask(
            XmlElement taskNode,
            AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList,
            TaskListConverter.Scope scope,
            TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // Here the family-table flag is fixed on and both replace options are fixed off; no
            // attribute of the element controls them.
            ModelProcessor.Tasks.AddParameterTask.AddParameterTaskDM dm = new()
            {
                ReplaceDescription = false,
                ReplaceDesignated = false,
                AddToFamilyTable = true,
            };
            ConsumeAndAddParameter(taskNode, "source", dm);
            ConsumeAndAddParameter(taskNode, "mass", dm);
            ConsumeAndAddParameter(taskNode, "volume", dm);
            ConsumeAndAddParameter(taskNode, "area", dm);
            ConsumeAndAddParameter(taskNode, "cogx", dm);
            ConsumeAndAddParameter(taskNode, "cogy", dm);
            ConsumeAndAddParameter(taskNode, "cogz", dm);
            ConsumeAndAddParameter(taskNode, "ixx", dm);
            ConsumeAndAddParameter(taskNode, "iyy", dm);
            ConsumeAndAddParameter(taskNode, "izz", dm);
            ConsumeAndAddParameter(taskNode, "ixz", dm);
            ConsumeAndAddParameter(taskNode, "iyz", dm);
            ConsumeAndAddParameter(taskNode, "ixy", dm);

            return new ModelProcessor.Tasks.AddParameterTask.AddParameterTaskVM(dm);
        }
    }
}
