/*
 * Converts a legacy XML task element into the view model for adding an associative parameter to a
 * flexible dimension. The model and dimension attributes are read as regex values, the parameter
 * attribute as a string, and designate as a bool. Each one is consumed from the node, and a
 * missing attribute falls back to an empty value or false.
 */
using BraleNia.Converter;
using System.Xml;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.AddAssociativeParameterToFlexibleDimensionTask;
using ModelProcessor.Filters;
using ModelProcessor.FeatureFilters;


namespace BraleNia.LegacyTasks
{
	[LegacyTask("addassociativeparametertoflexibledimension")]
	internal sealed class AddAssociativeParameterToFlexibleDimension : AbsLegacyTask
	{
		protected override AbsTaskNodeVM ConvertTask(System.Xml.XmlElement taskNode, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
		{
			// The "?? new()" defaults give an empty regex value instead of null, so the data model
			// holds no null for an absent model or dimension attribute.
			return new AddAssociativeParameterToFlexibleDimensionTaskVM(new AddAssociativeParameterToFlexibleDimensionTaskDM {
			                                                            	ModelName = ConsumeRegexValueAttribute(taskNode, "model") ?? new(),
			                                                            	DimensionName = ConsumeRegexValueAttribute(taskNode, "dimension") ?? new(),
			                                                            	ParameterName = ConsumeStringAttribute(taskNode, "parameter") ?? "",
			                                                            	Designate = ConsumeBoolAttribute(taskNode, "designate") ?? false
			                                                            });
		}
    }
}
