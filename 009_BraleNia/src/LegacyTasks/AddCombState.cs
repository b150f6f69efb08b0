/*
 * Turns a legacy combined-state XML element into an add-combined-view task. The state name is a
 * plain string, each referenced layer, orientation, simp-rep, cross-section, explode and style
 * state is a regex value, and there are three display flags. The appearance name is read from the
 * node as well, but it is not stored anywhere.
 */
using BraleNia.Converter;
using System.Xml;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.AddCombinedViewTask;

namespace BraleNia.LegacyTasks
{
	[LegacyTask("addCombState")]
	internal sealed class AddCombState : AbsLegacyTask
	{
		protected override AbsTaskNodeVM ConvertTask(System.Xml.XmlElement taskNode, global::ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, AbsLegacyTask.TaskParams taskParameters, IChildrenConverter childrenConverter)
		{
			// A missing string or regex attribute becomes an empty value, and a missing flag
			// becomes false.
			AddCombinedViewTaskDM combinedViewDM = new()
			{
				Name                    = ConsumeStringAttribute(taskNode, "statename") ?? "",
				LayerStateName          = ConsumeRegexValueAttribute(taskNode, "layerstatename") ?? new(),
				OrientationName         = ConsumeRegexValueAttribute(taskNode, "orientationname") ?? new(),
				SimpRepName             = ConsumeRegexValueAttribute(taskNode, "simprepname") ?? new(),
				XSecName                = ConsumeRegexValueAttribute(taskNode, "xsecname") ?? new(),
				ExplodeStateName        = ConsumeRegexValueAttribute(taskNode, "expldname") ?? new(),
				StyleStateName          = ConsumeRegexValueAttribute(taskNode, "stylename") ?? new(),
				Exploded                = ConsumeBoolAttribute(taskNode, "explshow") ?? false,
				Annotations             = ConsumeBoolAttribute(taskNode, "annotations") ?? false,
				SupplementalGeometry    = ConsumeBoolAttribute(taskNode, "supplgeom") ?? false
			};

            // The legacy integer maps 0 to None, 1 to BackView and 2 to FrontView. A missing
            // attribute counts as 0, and any other number matches no case, so
            // CrossSectionVisibility keeps its initial value.
            switch (ConsumeIntAttribute(taskNode, "xsecvisi") ?? 0)
			{
				case 0:
					combinedViewDM.CrossSectionVisibility = CombStateCrossSectionVisibility.None;
					break;
				case 1:
					combinedViewDM.CrossSectionVisibility = CombStateCrossSectionVisibility.BackView;
					break;
				case 2:
					combinedViewDM.CrossSectionVisibility = CombStateCrossSectionVisibility.FrontView;
					break;
			}
			// The result is discarded; this call only consumes the appearance name from the node.
			ConsumeRegexValueAttribute(taskNode, "appearancename");
			
			return new AddCombinedViewTaskVM(combinedViewDM);
		}
	}
}
