/*
 * Converts a legacy editSimpRep element into an EditSimplifiedRepresentationTaskVM that sets
 * features of a named simplified representation to a chosen mode. The feature filter starts as an
 * AllFeatureFilterDM with no children. A name filter and a type filter are added to it only when
 * their enabling flags are true, and the related text and type attributes are consumed either way.
 */
using BraleNia.Converter;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessor.FeatureFilters.NameFeatureFilter;
using ModelProcessor.FeatureFilters.TypeFeatureFilter;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EditSimplifiedRepresentationTask;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    /// <summary>
    /// Converter for "SimpRep" legacy tasks.
    /// </summary>
    [LegacyTask("editSimpRep")]
    internal sealed class EditSimpRep : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // jc maps 0 to 8 onto the modes in the listed order. A missing jc counts as 0 and
            // gives Derived, while an out-of-range code such as 9 gives None. nameTwo fills
            // UserDefSimpRep.
            var taskDM = new EditSimplifiedRepresentationTaskDM
            {
                SimpRepName = ConsumeRegexValueAttribute(taskNode, "nameOne") ?? new RegexValue(),
                SetToMode = (ConsumeIntAttribute(taskNode, "jc") ?? 0) switch
                {
                    0 => SimplifiedRepresentationFeatureMode.Derived,
                    1 => SimplifiedRepresentationFeatureMode.Exclude,
                    2 => SimplifiedRepresentationFeatureMode.Geometry,
                    3 => SimplifiedRepresentationFeatureMode.Graphics,
                    4 => SimplifiedRepresentationFeatureMode.Include,
                    5 => SimplifiedRepresentationFeatureMode.None,
                    6 => SimplifiedRepresentationFeatureMode.Symbolic,
                    7 => SimplifiedRepresentationFeatureMode.UserDefined,
                    8 => SimplifiedRepresentationFeatureMode.DefaultEnvelope,
                    _ => SimplifiedRepresentationFeatureMode.None,
                },
                UserDefSimpRep = ConsumeRegexValueAttribute(taskNode, "nameTwo") ?? new RegexValue(),
                FeatureFilter = new AllFeatureFilterDM(),
            };

            // Only an explicit true enables the name filter. False or a missing flag takes the
            // else branch, which still consumes filter_name_text so it is not left on the node.
            if (ConsumeBoolAttribute(taskNode, "filter_name") == true)
            {
                taskDM.FeatureFilter.Children.Add(new NameFeatureFilterDM()
                {
                    MatchName = ConsumeRegexValueAttribute(taskNode, "filter_name_text") ?? new RegexValue()
                });
            }
            else { ConsumeStringAttribute(taskNode, "filter_name_text"); }

            // The type selection is consumed on both branches for the same reason. A missing type
            // when enabled adds no type filter, so all types match.
            if (ConsumeBoolAttribute(taskNode, "filter_type") == true)
            {
                if (ConsumeFeatureTypeAttribute(taskNode, "filter_type_sel") is { } filterType)
                    taskDM.FeatureFilter.Children.Add(new TypeFeatureFilterDM()
                    {
                        FilterType = filterType,
                    });
            }
            else { ConsumeFeatureTypeAttribute(taskNode, "filter_type_sel"); }

            // The filter in taskDM holds at most two children, the name filter first and then the
            // type filter.
            return new EditSimplifiedRepresentationTaskVM(taskDM);
        }
    }
}
