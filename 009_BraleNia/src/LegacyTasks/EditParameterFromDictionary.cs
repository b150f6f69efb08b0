/*
 * Converts a legacy editParameterFromDictionary element into an EditParameterFromDictionaryTaskVM
 * that translates a source parameter through a CSV dictionary file. The single sel code selects
 * both the character set and the separator of the CSV format. Unknown no_translation codes fall
 * back to copying the source value, and sel 7 also raises an unmatched-attribute diagnostic.
 */
using BraleNia.Converter;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.AbsFileFormats;
using ModelProcessor.CommonSource.AbsFileFormats.DictionaryInputFormats;
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.EditParameterFromDictionaryTask;
using System.Xml;

namespace BraleNia.LegacyTasks
{
    /// <summary>
    /// Converter for "EditParameterFromDictionary" legacy tasks.
    /// </summary>
    [LegacyTask("editParameterFromDictionary")]
    internal sealed class EditParameterFromDictionary : AbsLegacyTask
    {
        protected override AbsTaskNodeVM ConvertTask(XmlElement taskNode, ModelProcessor.Tasks.TaskGroup.AbsTaskGroupVM? newParent,
            MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters,
            IChildrenConverter childrenConverter)
        {
            // A missing sel counts as 0, which gives ISO-8859-1 and a semicolon separator.
            int type = ConsumeIntAttribute(taskNode, "sel") ?? 0;

            // For no_translation, 0, a missing value or any unknown code copies the source value,
            // 1 does nothing, and 2 writes no_translation_key as a fallback. sel 0 to 2 give
            // ISO-8859-1, and 3 to 5 or any other value give UTF-8. sel 1 and 4 use a comma, 0, 2,
            // 3 and 5 a semicolon, and others a comma, so sel 4 gives UTF-8 with commas.
            var legacyTaskDM = new EditParameterFromDictionaryTaskDM
            {
                File = ConsumeStringAttribute(taskNode, "file") ?? "",
                SourceParameter = ConsumeRegexValueAttribute(taskNode, "sourceparameter") ?? new(),
                TargetParameter = ConsumeStringAttribute(taskNode, "targetparameter") ?? "",
                TranslatePartsOfValue = ConsumeBoolAttribute(taskNode, "translate_parts") ?? false,
                ActionIfTranslationNotFound = (ConsumeIntAttribute(taskNode, "no_translation") ?? 0) switch
                {
                    0 => TranslationNotFoundAction.CopySourceValue,
                    1 => TranslationNotFoundAction.DoNothing,
                    2 => TranslationNotFoundAction.UseFallbackValue,
                    _ => TranslationNotFoundAction.CopySourceValue,
                },
                FallbackValue = ConsumeStringAttribute(taskNode, "no_translation_key") ?? "",
                Format = new CSVDictionaryInputFormatDM
                {
                    CharSet = type switch
                    {
                        > 2 and <= 5 => CharSet.UTF8,
                        >= 0 and <= 2 => CharSet.Iso88591,
                        _ => CharSet.UTF8,
                    },
                    SeparatorChar = type switch
                    {
                        0 or 3 => SeparatorChar.Semicolon,
                        1 or 4 => SeparatorChar.Comma,
                        2 or 5 => SeparatorChar.Semicolon,
                        _ => SeparatorChar.Comma,
                    },
                }
            };
            var legacyTask = new EditParameterFromDictionaryTaskVM(legacyTaskDM);

            // sel 7 has no equivalent in the new task, so a diagnostic naming it is pushed and the
            // CSV defaults above are kept.
            if (type == 7)
            {
                // Because sel 7 falls outside 0 to 5, it resolves to UTF-8 with a comma separator.
                PushDiagnostics(new UnmatchedXmlAttribute
                {
                    AttributeName = "sel",
                    AttributeValue = "7",
                });
            }

            // mdbs, mdbt and mdbtb are consumed so they leave the node, and their values are
            // discarded.
            ConsumeStringAttribute(taskNode, "mdbs");
            ConsumeStringAttribute(taskNode, "mdbt");
            ConsumeStringAttribute(taskNode, "mdbtb");

            return legacyTask;
        }
    }
}
