/*
 * Holds the settings, copy logic and equality logic for a task that edits a parameter in a part's
 * current material. SearchBy and SearchIn choose the parameter, and NewType and NewValue give its
 * new type and value. Clone creates a blank instance and hands it to CloneFrom. CloneFrom copies
 * the base task state first and then these four settings, so every clone path uses one copy
 * routine. Equals has the same shape: it compares base state first, then each setting. The typed
 * IDeepCopyable Clone only downcasts the result of the public Clone.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.AddParameterTask;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.EditCurrentMaterialParameterTask
{
    /// <summary>
    /// Edit parameter (value and its type) of a parameter contained in the material of the solid model in a given scope
    /// </summary>
    [GTXmlType("EditCurrentMaterialParameter")]
    [Categorized(Category.Material)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(EditCurrentMaterialParameterTaskVM))]
    [TitleKey("Tasks_EditCurrentMaterialParameterTask_Title")]
    [DescriptionKey("Tasks_EditCurrentMaterialParameterTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026, 6, 30)]
    public sealed class EditCurrentMaterialParameterTaskDM : AbsTaskDM, IDeepCopyable<EditCurrentMaterialParameterTaskDM>, ICloneable, IEquatable<EditCurrentMaterialParameterTaskDM>
    {
        /// <summary>
        /// The default scope has one entry, the part kind, so a new task applies only to parts
        /// until the list is changed. Its GTXmlField name is "CreoScope", not the property name.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
        [
            new(CreoModelKind.Part),
        ];
        [field: GTXmlField(nameof(NewType))]
        public ParameterType NewType { get; set; }
        /// <summary>
        /// Starts as a RegexValue built from an empty string, so SearchBy is non-null on a fresh
        /// instance and Equals and ToString can use it directly.
        /// </summary>
        [field: GTXmlField(nameof(SearchBy))]
        public RegexValue SearchBy { get; set; } = new("");
        [field: GTXmlField(nameof(SearchIn))]
        public CurrentMaterialParameterSearchIn SearchIn { get; set; }
        [field: GTXmlField(nameof(NewValue))]
        public string NewValue { get; set; } = "";

        /// <summary>
        /// The cast throws InvalidCastException when instance is another task type, so callers must
        /// pass this concrete type. base.CloneFrom runs first so the shared task state is in place
        /// before the fields below are set.
        /// </summary>
        public override void CloneFrom(object instance)
        {
            //Downcast the provided instance
            var other = (EditCurrentMaterialParameterTaskDM)instance;
            //Call base clone-from method
            base.CloneFrom(other);
            //Explicitly do a deep copy of properties valid for current instance
            NewType = other.NewType;
            SearchIn = other.SearchIn;
            // SearchBy is copied through its own Clone rather than by reference assignment, so the
            // copy does not simply reuse the source's RegexValue object.
            SearchBy = other.SearchBy.Clone();
            // Strings are immutable, so sharing the reference with the source is enough for
            // NewValue.
            NewValue = other.NewValue;
        }
        /// <summary>
        /// Returns a new instance whose defaults (part scope, empty search, empty value) CloneFrom
        /// then overwrites. The return type stays AbsTaskNodeDM to match the base signature.
        /// </summary>
        public override AbsTaskNodeDM Clone()
        {
            EditCurrentMaterialParameterTaskDM result = new();
            result.CloneFrom(this);
            return result;
        }
        /// <summary>
        /// The cast cannot fail because Clone above always constructs this type.
        /// </summary>
        EditCurrentMaterialParameterTaskDM IDeepCopyable<EditCurrentMaterialParameterTaskDM>.Clone()
            => (EditCurrentMaterialParameterTaskDM)Clone();
        /// <summary>
        /// Compares base state, then NewType, SearchIn, SearchBy and NewValue in that order, and
        /// stops at the first mismatch. NewValue uses string.Equals, which is ordinal and
        /// case-sensitive, so "Steel" and "steel" make two tasks unequal.
        /// </summary>
        public bool Equals(EditCurrentMaterialParameterTaskDM? other)
        {
            //return false if other is null
            if (other is null) return false;
            //return true if both are the same object; recommended performance optimization
            if (ReferenceEquals(this, other)) return true;
            //Check P/S objects for equality
            return true &&
                base.Equals(other) &&
                NewType.Equals(other.NewType) &&
                SearchIn.Equals(other.SearchIn) &&
                SearchBy.Equals(other.SearchBy) &&
                NewValue.Equals(other.NewValue);
        }
        /// <summary>
        /// Null or any other type fails the pattern match and gives false; a matching type defers
        /// to the typed Equals above.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return obj is EditCurrentMaterialParameterTaskDM other && Equals(other);
        }
        /// <summary>
        /// Appends the search and target settings to the base text, for example "&lt;base&gt; -
        /// Edit parameter by &lt;SearchBy&gt; "&lt;SearchIn&gt;" - Change type to &lt;NewType&gt;
        /// and value to &lt;NewValue&gt;".
        /// </summary>
        public override string ToString()
            => $"{base.ToString()} - Edit parameter by {SearchBy} \"{SearchIn}\" - Change type to {NewType} and value to {NewValue}";
    }
}
