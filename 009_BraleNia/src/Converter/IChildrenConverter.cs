/*
 * Declares the callback through which a task converter hands nested task elements back for
 * conversion into a new task group, along with the logger and new root node it can use.
 */
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks.TaskGroup;
using System;
using System.Xml;

namespace BraleNia.Converter
{
    public interface IChildrenConverter
    {
        void ConvertChildren(XmlElement parent, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope);
        NLog.Logger Logger
        {
            get;
        }
        MPZRootNodeVM Root
        {
            get;
        }
    }
}
