/*
 * Converts a legacy addLayerFromTemplate element into an AddLayerTaskDM holding the template file,
 * the regenerate flag and a list of layer name patterns. The legacy associative and independent
 * layer model options are still read. When they are set, they only raise warnings.
 */
using System.Xml;
using ModelProcessor;
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.AddLayerTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace BraleNia.LegacyTasks;

[LegacyTask("addLayerFromTemplate")]
internal sealed class AddLayerFromTemplate : AbsLegacyTask {
    protected override AbsTaskNodeVM ConvertTask( [DisallowNull] XmlElement taskNode, AbsTaskGroupVM? newParent, 
        MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters,
        IChildrenConverter childrenConverter) {
        // Fetch from xml
        AddLayerTaskDM dm = new AddLayerTaskDM {
            TemplateFile = ConsumeStringAttribute(taskNode, "view") ?? "",
            RegenAndRemove = ConsumeBoolAttribute(taskNode, "indeprev") ?? false,
        };
        // Up to rowc rows are scanned, 200 when the attribute is absent. Empty or missing names
        // are skipped, so gaps in the numbering are allowed.
        int count = ConsumeIntAttribute(taskNode, "rowc") ?? 200;
        for (int i = 0; i < count; i++) {
            RegexValue? name = ConsumeRegexValueAttribute(taskNode, $"name_{i}");
            if (name is not null && !name.IsEmpty()) {
                dm.Names.Add(name);
            }
            ConsumeStringAttribute(taskNode, $"sort_{i}");
        }
        bool? assoc = ConsumeBoolAttribute(taskNode, "assoc");
        bool? indep = ConsumeBoolAttribute(taskNode, "indep");
        // Both warnings can be raised for the same task. Neither warning stops the conversion, and
        // the layer task is still returned.
        if (assoc is true) {
            PushDiagnostics(new TranslatedWarning
                {TranslationKey = TranslatedWarning.Kinds.AssociativeLayerModelNotSupported});
        }

        if (indep is true) {
            PushDiagnostics(new TranslatedWarning
                {TranslationKey = TranslatedWarning.Kinds.IndependentLayerModelNotSupported});
        }

        return new AddLayerTaskVM(dm);
    }
}
