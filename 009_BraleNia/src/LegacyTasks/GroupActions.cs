/*
 * Converts a legacy groupActions element into a task group whose mode comes from the required
 * reworkMode number. Every attribute that any mode might need is read first, before the mode is
 * chosen. The mode switch then builds one mode data model from those values. Nested tasks in the
 * first subtasks child are converted into the new group through the children converter. A few
 * leftover attributes are then read and dropped. Unknown codes in reworkMode, otherMdlType or
 * removeFromSession throw instead of producing a partial group.
 */
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.TaskGroup.TaskGroupModes;
using ModelProcessor.Tasks.TaskGroup.TaskGroupModes.Modes;
using BraleNia.Converter;
using System;
using System.Xml;
using Tasks = ModelProcessor.Tasks;
using ViewModels = ModelProcessor.CommonSource.MPZViewModels;

namespace BraleNia.LegacyTasks;

[LegacyTask("groupActions")]
internal sealed class GroupActions : AbsLegacyTask {
	protected override Tasks.AbsTaskNodeVM? ConvertTask(XmlElement taskNode, Tasks.TaskGroup.AbsTaskGroupVM? newParent, ViewModels.MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
/*
	<task type="groupActions" reworkMode="0">
		subtasks
*/
		//Determine task group mode
		int reworkMode = AbsLegacyNode.ConsumeIntAttribute(taskNode, "reworkMode") ?? throw new FormatException("Expected reworkMode in task group!");
		// These reads run whatever the mode is, so every mode's attributes are consumed even when
		// the chosen mode ignores them.
		bool recursive = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "recsel") ?? false;
		var drawingName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "drwName") ?? "";
		var templateName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "tmpName") ?? "";
		var templatePath = AbsLegacyNode.ConsumeStringAttribute(taskNode, "tmpPath") ?? "";
		var useCurModel = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "curmod") ?? false;
		// The loop bound is kept as text. A missing forcount gives "1".
		var forCount = AbsLegacyNode.ConsumeStringAttribute(taskNode, "forcount") ?? "1";

		// Because this mapping runs before the mode is chosen, an unknown otherMdlType throws
		// FormatException even when reworkMode is not 5. A missing value counts as PRT, which
		// gives Part.
		var importKind = (AbsLegacyNode.ConsumeStringAttribute(taskNode, "otherMdlType") ?? "PRT") switch {
			"PRT" => ModelProcessor.CommonSource.CreoModelKind.Part,
			"ASM" => ModelProcessor.CommonSource.CreoModelKind.Assembly,
			"DRW" => ModelProcessor.CommonSource.CreoModelKind.Drawing,
			"FRM" => ModelProcessor.CommonSource.CreoModelKind.Frame,
			"MFG" => ModelProcessor.CommonSource.CreoModelKind.Manufacturing,
			"LAY" => ModelProcessor.CommonSource.CreoModelKind.Notebook,
			"SEC" => ModelProcessor.CommonSource.CreoModelKind.Sketch,
			var unknown => throw new FormatException($"Unknown Other Model Format: {unknown}")
		};
		var otherFilename = AbsLegacyNode.ConsumeStringAttribute(taskNode, "mdlname") ?? "";
		// A missing removeFromSession counts as 0, which gives None. Any code other than 0, 1 or 2
		// throws.
		var removeAfterGroupMode = (AbsLegacyNode.ConsumeIntAttribute(taskNode, "removeFromSession") ?? 0) switch {
			0 => RemoveAfterGroupMode.None,
			1 => RemoveAfterGroupMode.AllDependencies,
			2 => RemoveAfterGroupMode.OnlyLoaded,
			var unknownMode => throw new FormatException($"Unknown Remove After Group Mode: {unknownMode}")
		};
		var framelessSheets = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "framelessSheets") ?? false;
		// A missing simprepname falls back to the name "1".
		var simplifiedRepresentationName = AbsLegacyNode.ConsumeStringAttribute(taskNode, "simprepname") ?? "1";
		var onlyPublishedCombStates = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "combstatepublished") ?? false;
		var copyAnnotationsToDefault = AbsLegacyNode.ConsumeBoolAttribute(taskNode, "combstatecopyannot") ?? false;

		// Code 9 has no case. It therefore throws ArgumentOutOfRangeException, as does any
		// negative value or any value above 10. Code 4 always starts at "0" with increment "1", an
		// empty loop variable and the forcount text as its end bound.
		AbsTaskGroupModeDM mode = reworkMode switch {
			0 => new CurrentlyReworkingModelDM(),
			1 => new AllInstancesDM() { Recursive = recursive },
			2 => new NewDrawingCreatedDM() {
				Name = drawingName,
				TemplateName = templateName,
				TemplatePath = templatePath
			},
			3 => new AllModelDependenciesInSessionDM() { IncludeCurrentModel = useCurModel },
			4 => new ForLoopDM() { StartValue = "0", Increment = "1", EndValueLt = forCount, LoopVariable = "" },
			5 => new OtherModelDM() { FileName = otherFilename, ImportKind = importKind, RemoveAfterGroup = removeAfterGroupMode },
			6 => new AllSheetsDM() { CurrentModelForFrameless = framelessSheets },
			7 => new CustomSimplifiedRepresentationDM { Name = simplifiedRepresentationName },
			8 => new AllModelComponentsDM { Recursive = recursive, IncludeCurrentModel = useCurModel },
			10 => new AllCombinedStatesDM { OnlyPublishedCombStates = onlyPublishedCombStates, CopyAnnotationsToDefault = copyAnnotationsToDefault },
			_ => throw new ArgumentOutOfRangeException(nameof(reworkMode), $"Unknown group mode: {reworkMode}")
		};

		var task = new TaskGroupVM(new TaskGroupDM() { Mode = mode });
		// Only the first subtasks element is converted, with the new group as parent. The loop
		// breaks right after removing that element, so it stops enumerating a child list it has
		// just changed. Any later subtasks elements stay on the legacy node.
		foreach(var x in taskNode.ChildNodes) {
			if(x is XmlElement elem && elem.Name == "subtasks") {
				childrenConverter.ConvertChildren(elem, task, newTaskList, scope);
				taskNode.RemoveChild(elem);
				break;
			}
		}

		// These two values are read and discarded. They have no effect on the new group.
		AbsLegacyNode.ConsumeStringAttribute(taskNode, "import_file");
		AbsLegacyNode.ConsumeBoolAttribute(taskNode, "grpmde");

		// Auto-update groups have no counterpart in the new model; the flag is dropped and only a
		// diagnostic naming the dropped attribute is recorded.
		if(AbsLegacyNode.ConsumeBoolAttribute(taskNode, "autoupdate") == true) {
			PushDiagnostics(new UnmatchedXmlAttribute() { AttributeName = "autoupdate", AttributeValue = "true" });
		}

		return task;
	}
}
