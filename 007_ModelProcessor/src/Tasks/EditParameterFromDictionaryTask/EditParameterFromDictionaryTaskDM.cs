/*
 * Data model of the task that looks up a source parameter's value in a dictionary file and writes
 * the result to a target parameter; the dictionary settings sit in AbsTaskWithDictionaryDM. This
 * class keeps a RegexValue for the source and a plain name for the target. CloneFrom copies base
 * state and then these two values, and Clone creates an empty instance and fills it through
 * CloneFrom. Equals compares base state, the source pattern and the target name.
 */
using GTViewModelPalette;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.EditParameterFromDictionaryTask
{
    /// <summary>
    /// Writes the translation of the value of the source parameter, looked up in the dictionary
    /// file, to the target parameter.
    /// </summary>
    [GTXmlType("EditParameterFromDictionary")]
    [Categorized(Category.Parameter)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(EditParameterFromDictionaryTaskVM))]
    [TitleKey("Tasks_EditParameterFromDictionaryTask_Title")]
    [DescriptionKey("Tasks_EditParameterFromDictionaryTask_Description")]
    [TaskScope(Scope.Body)]
    public sealed class EditParameterFromDictionaryTaskDM : AbsTaskWithDictionaryDM, IDeepCopyable<EditParameterFromDictionaryTaskDM>, IEquatable<EditParameterFromDictionaryTaskDM>
    {
        /// <summary>
        /// Unlike the solid-only tasks, the default scope holds one entry per kind from
        /// AllCreoModelKinds.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
            new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

        /// <summary>
        /// The parameters whose values are translated.
        /// </summary>
        [field: GTXmlField("SourceParameter")]
        public RegexValue SourceParameter { get; set; } = new();

        /// <summary>
        /// The parameter the translation is written to.
        /// </summary>
        [field: GTXmlField("TargetParameter")]
        public string TargetParameter { get; set; } = "";

        public override void CloneFrom(object instance)
        {
            var other = (EditParameterFromDictionaryTaskDM)instance;
            base.CloneFrom(other);
            // The source pattern is replaced by its Clone result. The target string can be
            // assigned as is, since strings are immutable.
            SourceParameter = other.SourceParameter.Clone();
            TargetParameter = other.TargetParameter;
        }

        public override AbsTaskNodeDM Clone()
        {
            EditParameterFromDictionaryTaskDM result = new();
            result.CloneFrom(this);
            return result;
        }

        /// <summary>
        /// This explicit interface member casts the base-typed Clone result; the cast holds because
        /// Clone always builds this class.
        /// </summary>
        EditParameterFromDictionaryTaskDM IDeepCopyable<EditParameterFromDictionaryTaskDM>.Clone()
            => (EditParameterFromDictionaryTaskDM)Clone();

        public bool Equals(EditParameterFromDictionaryTaskDM? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            // TargetParameter uses ordinal string comparison, so "Name" and "NAME" count as
            // different targets.
            return base.Equals(other) &&
                SourceParameter.Equals(other.SourceParameter) &&
                TargetParameter.Equals(other.TargetParameter);
        }

        public override bool Equals(object? obj)
        {
            // A reference match short-circuits before the type check and the member comparisons.
            if (ReferenceEquals(this, obj)) return true;
            return obj is EditParameterFromDictionaryTaskDM other && Equals(other);
        }

        public override string ToString()
            => $"{base.ToString()} - Edit parameter {TargetParameter} from {SourceParameter}";
    }
}
