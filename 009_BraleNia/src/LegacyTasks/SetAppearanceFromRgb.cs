/*
 * Turns a legacy set-appearance XML task element into one of two task view models, chosen by its
 * col_remove code: a set-color task or a clear-appearance task. Color channels, opacity and three
 * numeric mode codes are read first. Each mode code is translated into a private enum, and a
 * missing or unknown code throws NotSupportedException, which aborts the conversion. A shared
 * AllFeatureFilterDM then collects a name or type filter for the two feature scopes, plus each
 * optional filter that is switched on. Both branches attach that filter, map the scope the same
 * way, and turn on component recursion with the appearance applied to the model.
 */
using System;
using System.Windows.Media;
using System.Xml;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessor.FeatureFilters.NameFeatureFilter;
using ModelProcessor.FeatureFilters.ParameterFeatureFilter;
using ModelProcessor.FeatureFilters.SmallestDimensionFeatureFilter;
using ModelProcessor.FeatureFilters.SmallestDimensionIntervalFeatureFilter;
using ModelProcessor.FeatureFilters.ThreadToleranceFeatureFilter;
using ModelProcessor.FeatureFilters.TypeFeatureFilter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.ClearAppearanceTask;
using ModelProcessor.Tasks.SetAppearanceFromRGBTask;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;

namespace BraleNia.LegacyTasks;

[LegacyTask("setAppearanceFromRGB")]
public sealed class SetAppearanceFromRgb : AbsLegacyTask
{
    /// <summary>
    /// Everything is read from taskNode; newParent, newTaskList, scope, taskParameters and
    /// childrenConverter are not used here.
    /// </summary>
    protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, TaskGroup.AbsTaskGroupVM newParent,  MPZTaskListRootVM newTaskList, Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter)
    {
        const double min = 1d;
        const double max = 100d;
        // col_a is an opacity fraction that is inverted into a transparency percentage. For
        // example, 0.25 gives (1 - 0.25) * 100 = 75, and 1 gives 0; a missing attribute defaults
        // to 1 and so also gives 0. min and max are the fixed terms of this formula, not clamp
        // limits.
        double transparency = (min - (ConsumeDoubleAttribute(taskNode, "col_a") ?? min)) * max;
        // Each channel scales a 0..1 fraction to 0..255 and rounds down. For example, 0.5 gives
        // Math.Floor(127.5) = 127, 1 gives 255, and a missing channel gives 0.
        int color_r = System.Convert.ToInt32( Math.Floor((ConsumeDoubleAttribute(taskNode, "col_r") ?? 0) * 255));
        int color_g = System.Convert.ToInt32( Math.Floor((ConsumeDoubleAttribute(taskNode, "col_g") ?? 0) * 255));
        int color_b = System.Convert.ToInt32( Math.Floor((ConsumeDoubleAttribute(taskNode, "col_b") ?? 0) * 255));
        // col_remove 0 sets a color, 1 removes all colors and 2 removes only the chosen color; the
        // branch near the end picks the task type from this value.
        SetAppearanceRemoveMode removeMode = (ConsumeIntAttribute(taskNode, "col_remove")) switch
        {
            0 => SetAppearanceRemoveMode.SetColor,
            1 => SetAppearanceRemoveMode.RemoveAllColors,
            2 => SetAppearanceRemoveMode.RemoveChosenColor,
            null => throw new NotSupportedException("No col_remove mode found!"),
            var mode => throw new NotSupportedException($"Unsupported col_remove Mode: {mode}"),
        };

        // The legacy complModel codes differ from the enum's own numbers, so this switch is the
        // only translation between them: 1 is the complete model, 8 body surfaces, 7 model
        // surfaces, 3 features by type and 2 features by name. Any other code, such as 4, throws.
        SetAppearanceModelScopeMode scopeMode = (ConsumeIntAttribute(taskNode, "complModel")) switch
        {
            1 => SetAppearanceModelScopeMode.CompleteModel,
            8 => SetAppearanceModelScopeMode.AllBodySurfaces,
            7 => SetAppearanceModelScopeMode.AllModelSurfaces,
            3 => SetAppearanceModelScopeMode.AllFeaturesWithType,
            2 => SetAppearanceModelScopeMode.AllFeaturesWithName,
            null => throw new NotSupportedException("No complModel mode found!"),
            var mode => throw new NotSupportedException($"Unsupported complModel Mode: {mode}")
        };

        // do_for must be present even when col_remove asks for removal, although only the
        // set-color branch reads chosenColorMode.
        SetAppearanceChosenColorMode chosenColorMode = (ConsumeIntAttribute(taskNode, "do_for")) switch
        {
            4 => SetAppearanceChosenColorMode.ForAllSurfaces,
            5 => SetAppearanceChosenColorMode.ForAllColoredSurfaces,
            6 => SetAppearanceChosenColorMode.ForAllUncoloredSurfaces,
            null => throw new NotSupportedException("No do_for mode found!"),
            var mode => throw new NotSupportedException($"Unsupported do_for Mode: {mode}")
        };

        // Each optional filter has an on-flag that defaults to false, and its values default to
        // empty, so a missing attribute turns the filter off instead of throwing.
        bool threadFilterEnabled = ConsumeBoolAttribute(taskNode, "filterDimensionOn") ?? false;
        RegexValue threadFilterName =
            ConsumeRegexValueAttribute(taskNode, "filterDimension") ?? new RegexValue();

        bool paramFilterEnabled = ConsumeBoolAttribute(taskNode, "filterParameterOn") ?? false;
        RegexValue paramFilterName = ConsumeRegexValueAttribute(taskNode, "param") ?? new RegexValue();
        RegexValue paramFilterValue = ConsumeRegexValueAttribute(taskNode, "value") ?? new RegexValue();

        bool smallestDimFilterEnabled = ConsumeBoolAttribute(taskNode, "filterSmallestDimensionOn") ?? false;
        // The interval bounds are kept as unparsed strings; sdimlvalue becomes the less-or-equal
        // bound and sdimrvalue the greater-or-equal bound.
        string smallestDimFilterLeq = ConsumeStringAttribute(taskNode, "sdimlvalue") ?? "";
        string smallestDimFilterGeq = ConsumeStringAttribute(taskNode, "sdimrvalue") ?? "";
        
        // Unlike the other filters, these are not added to featureFilter; they are copied onto the
        // set-color task as separate properties.
        bool surfParamFilterEnabled = ConsumeBoolAttribute(taskNode, "filterSurfParameterOn") ?? false;
        RegexValue surfParamFilterName = ConsumeRegexValueAttribute(taskNode, "surfparam") ?? new RegexValue();
        RegexValue surfParamFilterValue = ConsumeRegexValueAttribute(taskNode, "surfvalue") ?? new RegexValue();

        AllFeatureFilterDM featureFilter = new();

        // Both are read for every scope but used only by the two feature scopes, where a null
        // value throws FormatException.
        RegexValue? featureNameFilter = ConsumeRegexValueAttribute(taskNode, "kename");
        FeatureType? featureTypeFilter = ConsumeFeatureTypeAttribute(taskNode, "selft");

        // There is no default arm, so the complete-model, body and model-surface scopes add no
        // name or type filter.
        switch (scopeMode)
        {
            case SetAppearanceModelScopeMode.AllFeaturesWithName:
                featureFilter.AddChild(new NameFeatureFilterDM
                {
                    MatchName = featureNameFilter ?? throw new FormatException("Missing Feature Name (kename) attribute!")
                });
                break;
            case SetAppearanceModelScopeMode.AllFeaturesWithType:
                featureFilter.AddChild(new TypeFeatureFilterDM
                {
                    FilterType = featureTypeFilter ?? throw new FormatException("Missing Feature Type (selft) attribute!")
                });
                break;
        }

        if (threadFilterEnabled)
        {
            featureFilter.AddChild(new ThreadToleranceFeatureFilterDM
            {
                MatchName = threadFilterName,
            });   
        }

        if (paramFilterEnabled)
        {
            // The operator is fixed to Equal because no operator attribute is read.
            featureFilter.AddChild(new ParameterFeatureFilterDM
            {
                MatchName = paramFilterName,
                MatchValue = paramFilterValue,
                Operator = ModelProcessor.CommonSource.Operator.Equal,
            });
        }

        if (smallestDimFilterEnabled)
        {
            featureFilter.AddChild(new SmallestDimensionIntervalFeatureFilterDM()
            {
                FilterDimType = DimensionType.LINEAR,
                DimensionValueLeq = smallestDimFilterLeq,
                DimensionValueGeq = smallestDimFilterGeq
            });
        }

        // Only col_remove 0 produces a set-color task; codes 1 and 2 both go to the clear branch,
        // which does not use transparency or do_for.
        if (removeMode == SetAppearanceRemoveMode.SetColor)
        {
            SetAppearanceFromRGBTaskDM taskDM = new SetAppearanceFromRGBTaskDM();
            taskDM.FeatureFilter = featureFilter;
            // Both feature modes map onto AllFeatureSurfaces here; the name or type restriction
            // is carried by the filter added above.
            taskDM.InScope = scopeMode switch
            {
                SetAppearanceModelScopeMode.CompleteModel => SetAppearanceScope.CompleteModel,
                SetAppearanceModelScopeMode.AllBodySurfaces => SetAppearanceScope.AllBodies,
                SetAppearanceModelScopeMode.AllModelSurfaces => SetAppearanceScope.AllModelSurfaces,
                SetAppearanceModelScopeMode.AllFeaturesWithName => SetAppearanceScope.AllFeatureSurfaces,
                SetAppearanceModelScopeMode.AllFeaturesWithType => SetAppearanceScope.AllFeatureSurfaces,
                _ => throw new ArgumentOutOfRangeException()
            };
            // The discard arm cannot be reached, because all three chosen-color values are
            // handled.
            taskDM.OverwriteColoredSurfaces = chosenColorMode switch
            {
                SetAppearanceChosenColorMode.ForAllSurfaces => SetAppearanceOverwriteColoredSurfaces.Always,
                SetAppearanceChosenColorMode.ForAllColoredSurfaces => SetAppearanceOverwriteColoredSurfaces.OverwriteIfAlreadyColored,
                SetAppearanceChosenColorMode.ForAllUncoloredSurfaces => SetAppearanceOverwriteColoredSurfaces.DoNotOverwrite,
                _ => throw new ArgumentOutOfRangeException()
            };
            taskDM.SurfaceParameterFilterEnabled = surfParamFilterEnabled;
            taskDM.SurfaceParameterFilterName = surfParamFilterName;
            taskDM.SurfaceParameterFilterValue = surfParamFilterValue;

            // Both branches fix these two settings, since no attribute is read for component
            // recursion or for the appearance target.
            taskDM.RecurseComponents = true;
            taskDM.SetComponentAppearanceTo = SetAppearanceTo.Model;
            
            // The same RGB value becomes both the selected color and the highlight color. The byte
            // cast keeps the 0..255 range produced from 0..1 inputs.
            return new SetAppearanceFromRGBTaskVM(taskDM)
            {
                SelectedColor = System.Windows.Media.Color.FromRgb((byte)color_r, (byte)color_g, (byte)color_b),
                HighlightColor = System.Windows.Media.Color.FromRgb((byte)color_r, (byte)color_g, (byte)color_b),
                Transparency = transparency,
            };   
        }
        else
        {
            var clearAppearanceTaskDM = new ClearAppearanceTaskDM();
            clearAppearanceTaskDM.FeatureFilter = featureFilter;

            clearAppearanceTaskDM.InScope = scopeMode switch
            {
                SetAppearanceModelScopeMode.CompleteModel => SetAppearanceScope.CompleteModel,
                SetAppearanceModelScopeMode.AllBodySurfaces => SetAppearanceScope.AllBodies,
                SetAppearanceModelScopeMode.AllModelSurfaces => SetAppearanceScope.AllModelSurfaces,
                SetAppearanceModelScopeMode.AllFeaturesWithName => SetAppearanceScope.AllFeatureSurfaces,
                SetAppearanceModelScopeMode.AllFeaturesWithType => SetAppearanceScope.AllFeatureSurfaces,
                _ => throw new ArgumentOutOfRangeException()
            };
            // The discard arm cannot be reached here, because SetColor goes to the other branch.
            clearAppearanceTaskDM.ClearScope = removeMode switch
            {
                SetAppearanceRemoveMode.RemoveAllColors => ClearAppearanceScope.Everything,
                SetAppearanceRemoveMode.RemoveChosenColor => ClearAppearanceScope.OnlySelectedColor,
                _ => throw new ArgumentOutOfRangeException()
            };
            clearAppearanceTaskDM.RecurseComponents = true;
            clearAppearanceTaskDM.SetComponentAppearanceTo = SetAppearanceTo.Model;
            return new ClearAppearanceTaskVM(clearAppearanceTaskDM)
            {
                ColorToClear = Color.FromRgb((byte)color_r, (byte)color_g, (byte)color_b),
            };
        }
    }

    /// <summary>
    /// The numbers of these enums are not the legacy codes and are never read from XML; only the
    /// switches above link the two.
    /// </summary>
    private enum SetAppearanceModelScopeMode
    {
        CompleteModel = 0,
        AllBodySurfaces = 1,
        AllModelSurfaces = 2,
        AllFeaturesWithName = 3,
        AllFeaturesWithType = 4,
    }

    private enum SetAppearanceRemoveMode
    {
        SetColor = 0,
        RemoveAllColors = 1,
        RemoveChosenColor = 2,
    }

    private enum SetAppearanceChosenColorMode
    {
        ForAllSurfaces = 0,
        ForAllColoredSurfaces = 1,
        ForAllUncoloredSurfaces = 2,
    }
}
