/*
 * Converts the setConfigOption task element into a set-config-options task filled from its
 * configSetting child nodes, each of which gives a name and a value. When a non-empty safename
 * attribute is present, a load-config task for that name is also added directly to the parent
 * group, before the set task is returned.
 */
using System.Xml;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.LoadConfigFromUservariablesTask;
using ModelProcessor.Tasks.SetConfigOptionsTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

[LegacyTask("setConfigOption")]
internal sealed class SetConfigOption : AbsLegacyTask
{
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, TaskGroup.AbsTaskGroupVM newParent,  MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        string cofigName = ConsumeStringAttribute(taskNode, "safename") ?? "";
        if (!string.IsNullOrEmpty(cofigName))
        {
            LoadConfigFromUservariablesTaskDM task = new();
            task.ConfigName = cofigName;
            newParent.Children.Add(new LoadConfigFromUservariablesTaskVM(task));
        }
        var setConfigTask = new SetConfigOptionsTaskVM(new SetConfigOptionsTaskDM());
        // Config starts empty, so it holds only the entries read from the subnodes.
        setConfigTask.Config.Clear();
        var results = setConfigTask.Config;
        
        ConsumeAllSubnodes(
            in results,
            taskNode, 
            "configSetting", 
            "name", 
            "value", 
            '_');
        return setConfigTask;
    }
}
