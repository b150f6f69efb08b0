/*
 * Converts a legacy "editDrawingParameterFromModel" element into its task view model. The model
 * parameter name and a numeric model-selection mode are read first, and the "errOrWar" attribute
 * is read and dropped. Slots 0 to 199 are then scanned for name_i/newname_i regex pairs. A pair is
 * kept when at least one side is non-empty, so a stored row may have an empty source or an empty
 * target.
 */
using BraleNia.Converter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EditDrawingParameterFromModelTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("editDrawingParameterFromModel")]
sealed class EditDrawingParameterFromModel : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(
        XmlElement taskNode,
        AbsTaskGroupVM? newParent,
        MPZTaskListRootVM newTaskList,
        TaskListConverter.Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter
    )
    {
        var edfmDM = new EditDrawingParameterFromModelTaskDM
        {
            SelectedModelParameter = ConsumeStringAttribute(taskNode, "mdlNameParameter") ?? "",
            ModelMode = AbsLegacyNode.ConsumeIntAttribute(taskNode, "multiModelSelection") switch
            {
                1 => EditDrawingParameterModelSelectionMode.Active,
                3 => EditDrawingParameterModelSelectionMode.Error,
                2 => EditDrawingParameterModelSelectionMode.Selected,
                4 => EditDrawingParameterModelSelectionMode.Nothing,
                _ => EditDrawingParameterModelSelectionMode.Active,
            },
        };

        // The value is discarded; the data model has no field for it.
        AbsLegacyNode.ConsumeIntAttribute(taskNode, "errOrWar");

        for (int i = 0; i < 200; i++)
        {
            RegexValue sName = ConsumeRegexValueAttribute(taskNode, $"name_{i}") ?? new RegexValue();

            RegexValue sNewName =
                ConsumeRegexValueAttribute(taskNode, $"newname_{i}") ?? new RegexValue();

            // Rows where both values are empty are skipped, and slot numbering need not be
            // contiguous.
            if (sName.IsEmpty() == false || sNewName.IsEmpty() == false)
            {
                edfmDM.Names.Add(new RegexValueTuple { First = sName, Second = sNewName });
            }
        }

        return new EditDrawingParameterFromModelTaskVM(edfmDM);
    }
}
