/*
 * Holds the settings of a task that edits drawing notes from a dictionary. On top of
 * AbsTaskWithDictionaryDM it adds the translation source, a current-sheet flag, and the action to
 * take when no translation is found. Clone creates a blank instance and routes it through
 * CloneFrom, which copies the base dictionary task state first and then these three settings. The
 * typed IDeepCopyable Clone downcasts that result. Equals compares base state and then each
 * setting; object Equals defers to it only for the same type.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.EditDrawingNoteFromDictionaryTask
{
    /// <summary>
    /// Edit drawing notes using dictionary from Creo or from Excel
    /// </summary>
    [GTXmlType("EditDrawingNoteFromDictionary")]
    [Categorized(Category.Drawing)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(EditDrawingNoteFromDictionaryTaskVM))]
    [TitleKey("Tasks_EditDrawingNoteFromDictionaryTask_Title")]
    [DescriptionKey("Tasks_EditDrawingNoteFromDictionaryTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2025, 6, 11)]
    [HelpKey("mp_Task_EditDrawingNoteDict")]
    public sealed class EditDrawingNoteFromDictionaryTaskDM : AbsTaskWithDictionaryDM, IDeepCopyable<EditDrawingNoteFromDictionaryTaskDM>, ICloneable, IEquatable<EditDrawingNoteFromDictionaryTaskDM>
    {
        /// <summary>
        /// The default scope is the drawing kind alone, so new tasks apply only to drawings.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
        [
            new(CreoModelKind.Drawing),
        ];

        [field: GTXmlField(nameof(TranslateSource))]
        public EditDrawingNoteTranslateSource TranslateSource { get; set; }
        [field: GTXmlField(nameof(OnlyOnCurrentSheet))]
        public bool OnlyOnCurrentSheet { get; set; }
        /// <summary>
        /// The GTXmlField name is the explicit string "DrawingNoteTranslationNotFoundAction", not
        /// the property name, so renaming the property leaves that name unchanged.
        /// </summary>
        [field: GTXmlField("DrawingNoteTranslationNotFoundAction")]
        public DrawingNoteTranslationNotFoundAction TranslationNotFoundAction { get; set; }

        /// <summary>
        /// The cast throws if instance is another task type. Base state is copied before the three
        /// settings below.
        /// </summary>
        public override void CloneFrom(object instance)
        {
            //Downcast the provided instance
            var other = (EditDrawingNoteFromDictionaryTaskDM)instance;
            //Call base clone-from method
            base.CloneFrom(other);
            //Explicitly do a deep copy of properties valid for current instance
            TranslateSource = other.TranslateSource;
            OnlyOnCurrentSheet = other.OnlyOnCurrentSheet;
            TranslationNotFoundAction = other.TranslationNotFoundAction;
        }
        /// <summary>
        /// Creates a new default instance, then CloneFrom overwrites its drawing scope and
        /// settings. The return type stays AbsTaskNodeDM as in the base.
        /// </summary>
        public override AbsTaskNodeDM Clone()
        {
            EditDrawingNoteFromDictionaryTaskDM result = new();
            result.CloneFrom(this);
            return result;
        }
        /// <summary>
        /// The downcast always succeeds because Clone constructs this type.
        /// </summary>
        EditDrawingNoteFromDictionaryTaskDM IDeepCopyable<EditDrawingNoteFromDictionaryTaskDM>.Clone()
            => (EditDrawingNoteFromDictionaryTaskDM)Clone();
        /// <summary>
        /// Returns false for null and true for the same object. Otherwise it requires equal base
        /// state, TranslateSource, OnlyOnCurrentSheet and TranslationNotFoundAction, checked in
        /// that order.
        /// </summary>
        public bool Equals(EditDrawingNoteFromDictionaryTaskDM? other)
        {
            //return false if other is null
            if (other is null) return false;
            //return true if both are the same object; recommended performance optimization
            if (ReferenceEquals(this, other)) return true;
            //Check P/S objects for equality
            return true &&
                base.Equals(other) &&
                TranslateSource.Equals(other.TranslateSource) &&
                OnlyOnCurrentSheet.Equals(other.OnlyOnCurrentSheet) &&
                TranslationNotFoundAction.Equals(other.TranslationNotFoundAction);
        }
        /// <summary>
        /// Null and other types fail the pattern match and give false.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return obj is EditDrawingNoteFromDictionaryTaskDM other && Equals(other);
        }
        /// <summary>
        /// Example tail: "- Edit drawing note from Dictionary from &lt;source&gt; (only on current:
        /// True), or if not found: &lt;action&gt;".
        /// </summary>
        public override string ToString()
            => $"{base.ToString()} - Edit drawing note from Dictionary from {TranslateSource} (only on current: {OnlyOnCurrentSheet}), or if not found: {TranslationNotFoundAction}";
    }
}
