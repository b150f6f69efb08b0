/*
 * Converts a legacy 'setAppearance' task into an RGB appearance task, first pushing a diagnostic
 * that marks the task as unsupported and carries its XML. The complModel code chooses between
 * whole-model scope and a feature filter by name (kename) or by type (selft). The named attribute
 * becomes the appearance labels.
 */
using System;
using System.Xml;
using JetBrains.Annotations;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.FeatureFilters.ComplexFeatureFilters;
using ModelProcessor.FeatureFilters.NameFeatureFilter;
using ModelProcessor.FeatureFilters.TypeFeatureFilter;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.SetAppearanceFromRGBTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;

namespace BraleNia.LegacyTasks;

/// <summary>
/// Converter for task of type 'setAppearance'
/// </summary>
// ReSharper disable once ClassNeverInstantiated.Global
[LegacyTask("setAppearance")]
[UsedImplicitly]
public sealed class SetAppearance : AbsLegacyTask {
	/// <summary>
	/// Readable form of complModel codes 1, 2 and 3, used only to choose the filter and the scope
	/// below.
	/// </summary>
	private enum SetAppearanceSelectionMode {
		CompleteModel,
		FeatureByName,
		FeatureByType
	}

	protected override AbsTaskNodeVM? ConvertTask(XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
		// The diagnostic is pushed before any parsing, so it is recorded even when a later step
		// throws.
		PushDiagnostics(new ModelProcessor.CommonSource.Diagnostics.UnsupportedLegacyTask() {
			MarkupText = taskNode.OuterXml,
			MessageKey = "Utility_MPZImportError_UnsupportedTask_SetAppearance_HelpText"
		});
		// A missing complModel throws NotSupportedException, and so does any code other than 1 to
		// 3; in both cases no task is produced.
		int rawAppearanceMode = ConsumeIntAttribute(taskNode, "complModel")
		                        ?? throw new NotSupportedException("No complModel mode found!");
		SetAppearanceSelectionMode appearanceMode = rawAppearanceMode switch {
			1 => SetAppearanceSelectionMode.CompleteModel,
			2 => SetAppearanceSelectionMode.FeatureByName,
			3 => SetAppearanceSelectionMode.FeatureByType,
			_ => throw new NotSupportedException($"Unsupported complModel Mode: {rawAppearanceMode}")
		};
		AnyFeatureFilterDM anyFeatureFilterDM = new AnyFeatureFilterDM();
		// Both kename and selft are read in every mode, though each is used only by its own mode.
		RegexValue? legacyComponentName = ConsumeRegexValueAttribute(taskNode, "kename");
		FeatureType? legacyComponentType_Value = ConsumeFeatureTypeAttribute(taskNode, "selft");
		// Name and type modes each add one child to the any-filter, while complete-model mode
		// leaves it empty. If the chosen mode's attribute is missing, a FormatException is thrown.
		if (appearanceMode == SetAppearanceSelectionMode.FeatureByName) {
			anyFeatureFilterDM.AddChild(new NameFeatureFilterDM() {
				MatchName = legacyComponentName
				            ?? throw new FormatException("Missing Feature Name (kename) attribute!")
			});
		}
		else if (appearanceMode == SetAppearanceSelectionMode.FeatureByType) {
			anyFeatureFilterDM.AddChild(new TypeFeatureFilterDM() {
				FilterType = legacyComponentType_Value
				             ?? throw new FormatException("Missing Feature Type (selft) attribute!"),
			});
		}
		// Name and type modes both map to AllFeatureSurfaces scope. Colored surfaces are set not
		// to be overwritten, and the labels default to an empty string.
		SetAppearanceFromRGBTaskVM newTask = new(new SetAppearanceFromRGBTaskDM() {
			FeatureFilter = anyFeatureFilterDM,
			InScope = appearanceMode switch {
				SetAppearanceSelectionMode.CompleteModel => SetAppearanceScope.CompleteModel,
				SetAppearanceSelectionMode.FeatureByName => SetAppearanceScope.AllFeatureSurfaces,
				SetAppearanceSelectionMode.FeatureByType => SetAppearanceScope.AllFeatureSurfaces,
				_ => throw new ArgumentOutOfRangeException()
			},
			OverwriteColoredSurfaces = SetAppearanceOverwriteColoredSurfaces.DoNotOverwrite,
			AppearanceLabels = ConsumeStringAttribute(taskNode, "named") ?? "",
		});
		return newTask;
	}
}
