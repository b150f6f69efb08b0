/*
 * Base class for converting one legacy task element. Convert takes the first "filter" child out of
 * the element and turns it into a filter. It reads the common attributes into a TaskParams record
 * and hands everything to the subclass's ConvertTask. On a non-null result it applies those
 * parameters and adds the diagnostics that CollectDiagnostics returns for the element.
 */
using System;
using System.Xml;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.ObservableCollectionExtensions;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Filters;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;

namespace BraleNia.Converter;

public abstract class AbsLegacyTask : AbsLegacyNode, ILegacyTask
{
    public record TaskParams
    {
        public required bool ForAsm { get; init; }

        public required bool ForDrw { get; init; }

        public required bool ForPrt { get; init; }

        public required bool ForEf { get; init; }

        public required string Description { get; init; }

        /// <summary>
        /// Null when the task had no "filter" child, or only an empty one.
        /// </summary>
        public required AbsFilterNodeVM ConvertedFilter { get; init; }

        /// <summary>
        /// Read from the legacy "deak" attribute.
        /// </summary>
        public required bool Disabled { get; init; }

        /// <summary>
        /// Part, Assembly and Drawing scope entries take the legacy flags, the other known kinds
        /// are left as they are, and an unknown kind throws. ForEf is not applied here. A task group
        /// has no model scope, so only the other settings apply to it.
        /// </summary>
        public void ApplyTo(AbsTaskNodeVM task)
        {
            foreach (var type in task.CreoModelScope ?? [])
            {
                switch (type.Kind)
                {
                    case CreoModelKind.Part:
                        type.IsEnabled = this.ForPrt;
                        break;
                    case CreoModelKind.Assembly:
                        type.IsEnabled = this.ForAsm;
                        break;
                    case CreoModelKind.Drawing:
                        type.IsEnabled = this.ForDrw;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                    case CreoModelKind.Frame:
                        break;
                    case CreoModelKind.Notebook:
                        break;
                    case CreoModelKind.Manufacturing:
                        break;
                    case CreoModelKind.Sketch:
                        break;
                }
            }

            task.Description = this.Description;
            if (this.ConvertedFilter is not null)
                task.Filter = new MPZFilterVM(new MPZFilterDM("Converted Legacy Filter", this.ConvertedFilter.DataModel.Clone()));

            task.Disabled = this.Disabled;
        }
    }

    protected AbsLegacyTask()
    {
    }

    /// <summary>
    /// Subclasses build the concrete task from the element. The common attributes and the filter
    /// child have already been taken out and passed in as taskParameters. Returning null skips
    /// ApplyTo and the diagnostics.
    /// </summary>
    protected abstract AbsTaskNodeVM? ConvertTask(
        XmlElement taskNode,
        AbsTaskGroupVM? newParent,
        MPZTaskListRootVM newTaskList,
        TaskListConverter.Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter);

    public AbsTaskNodeVM? Convert(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList,
        TaskListConverter.Scope scope, IChildrenConverter childrenConverter)
    {
        var taskNodeVersion = ConsumeIntAttribute(taskNode, "version"); //Nobody cares about this

        AbsFilterNodeVM? convertedFilter = null;
        // Only the first "filter" element is handled. It is removed from the element, so
        // ConvertTask never sees it. The break also ends the loop before the removal can disturb
        // iteration over ChildNodes.
        foreach (var rawChild in taskNode.ChildNodes)
        {
            if (rawChild is not XmlElement child)
                continue;

            if (child.Name == "filter")
            {
                var filterConverter = new FilterConverter(childrenConverter.Logger);
                if (child.HasChildNodes)
                {
                    var filter = filterConverter.Convert(child);
                    convertedFilter = filter.FilterRoot;
                }

                taskNode.RemoveChild(child);
                break;
            }
        }

        // A missing attribute turns into false, or an empty description.
        var taskParameters = new TaskParams
        {
            ForAsm = ConsumeBoolAttribute(taskNode, "forASM") ?? false,
            ForDrw = ConsumeBoolAttribute(taskNode, "forDRW") ?? false,
            ForPrt = ConsumeBoolAttribute(taskNode, "forPRT") ?? false,
            ForEf = ConsumeBoolAttribute(taskNode, "forEF") ?? false,

            ConvertedFilter = convertedFilter,

            Description = ConsumeStringAttribute(taskNode, "description") ?? "",

            Disabled = ConsumeBoolAttribute(taskNode, "deak") ?? false
        };

        var task = this.ConvertTask(taskNode, newParent, newTaskList, scope, taskParameters, childrenConverter);
        if (task is not null)
        {
            taskParameters.ApplyTo(task);
            
            // Runs after ConvertTask, so CollectDiagnostics sees the element as the subclass left
            // it.
            task.Diagnostics.AddRange(CollectDiagnostics(taskNode));
        }

        return task;
    }
}
