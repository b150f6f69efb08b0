/*
 * Converts a legacy addMaterial element into an AddMaterialTaskDM, using an empty file name and
 * false flags for any absent attribute.
 */
using System.Xml;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.AddMaterialTask;
using ModelProcessor.Tasks.TaskGroup;
using BraleNia.Converter;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using ModelProcessor;
using ModelProcessor.CommonSource.MPZViewModels;

namespace BraleNia.LegacyTasks;

[LegacyTask("addMaterial")]
internal sealed class AddMaterial : AbsLegacyTask {
    protected override AbsTaskNodeVM ConvertTask( [DisallowNull] XmlElement taskNode, AbsTaskGroupVM? newParent, 
        MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters,
        IChildrenConverter childrenConverter) {
        // Attribute mapping: material becomes MaterialFile, currmat becomes SetAsCurrent, and
        // forSkel becomes SetForSkeletonModels. An element without material still yields a task,
        // with an empty MaterialFile.
        return new AddMaterialTaskVM(new AddMaterialTaskDM {
            MaterialFile = ConsumeStringAttribute(taskNode, "material") ?? "",
            SetAsCurrent = ConsumeBoolAttribute(taskNode, "currmat") ?? false,
            SetForSkeletonModels = ConsumeBoolAttribute(taskNode, "forSkel") ?? false,
        });
    }
}
