/*
 * Converts one legacy task element into a new task node, or returns null when nothing is to be
 * added; the children converter lets it convert nested tasks.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using System;
using System.Xml;

namespace BraleNia.Converter
{
    public interface ILegacyTask
    {
        AbsTaskNodeVM? Convert(XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, IChildrenConverter childrenConverter);
    }
}
