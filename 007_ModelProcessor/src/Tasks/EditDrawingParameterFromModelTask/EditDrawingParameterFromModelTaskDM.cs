/*
 * Holds the settings of a drawing parameter task: regex name pairs in Names, a model selection
 * mode, and the name of the selected model parameter. Clone creates a blank instance and fills it
 * through CloneFrom. CloneFrom copies base task state first, then rebuilds Names from clones of
 * each entry, then copies the mode and parameter name. The typed IDeepCopyable Clone downcasts
 * that result. Equals walks the same fields in the same order and compares Names element by
 * element.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.AddParameterTask;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.EditDrawingParameterFromModelTask
{
    /// <summary>
    /// Edit drawing parameters or model parameters of solid models using drawing parameters
    /// </summary>
    [GTXmlType("EditDrawingParameterFromModel")]
    [Categorized(Category.Parameter)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(EditDrawingParameterFromModelTaskVM))]
    [TitleKey("Tasks_EditDrawingParameterFromModelTask_Title")]
    [DescriptionKey("Tasks_EditDrawingParameterFromModelTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026, 5, 28)]
    [HelpKey("mp_Task_EditDrawingParameterFromModel")]
    public sealed class EditDrawingParameterFromModelTaskDM : AbsTaskDM, IDeepCopyable<EditDrawingParameterFromModelTaskDM>, ICloneable, IEquatable<EditDrawingParameterFromModelTaskDM>
    {
        /// <summary>
        /// The default scope is the drawing kind only.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
        [
            new(CreoModelKind.Drawing),
        ];
        /// <summary>
        /// Starts as an empty collection, so Names is non-null on a new instance and SequenceEqual
        /// and string.Join can use it directly.
        /// </summary>
        [field: GTXmlField(nameof(Names))]
        public ObservableCollection<RegexValueTuple> Names { get; set; } = [];
        [field: GTXmlField("ModelMode")]
        public EditDrawingParameterModelSelectionMode ModelMode { get; set; }
        /// <summary>
        /// Empty by default, so the == check in Equals compares two real strings on fresh
        /// instances.
        /// </summary>
        [field: GTXmlField("SelectedModelParameter")]
        public string SelectedModelParameter { get; set; } = "";

        /// <summary>
        /// The cast throws for another task type, and base state is copied first. Names then
        /// becomes a new collection of entries each taken from its own Clone, so adding or removing
        /// entries in the copy leaves the source list alone.
        /// </summary>
        public override void CloneFrom(object instance)
        {
            // Downcast the provided instance
            var other = (EditDrawingParameterFromModelTaskDM)instance;
            // Call base clone-from method
            base.CloneFrom(other);
            // Explicitly do a deep copy of properties valid for current instance
            Names = [.. other.Names.Select(n => n.Clone())];
            // ModelMode and the parameter name are assigned directly; the string is immutable, so
            // sharing it is enough.
            ModelMode = other.ModelMode;
            SelectedModelParameter = other.SelectedModelParameter;
        }
        /// <summary>
        /// Creates a new default instance whose scope and empty Names CloneFrom then replaces.
        /// </summary>
        public override AbsTaskNodeDM Clone()
        {
            EditDrawingParameterFromModelTaskDM result = new();
            result.CloneFrom(this);
            return result;
        }
        /// <summary>
        /// The cast always succeeds because Clone builds this type.
        /// </summary>
        EditDrawingParameterFromModelTaskDM IDeepCopyable<EditDrawingParameterFromModelTaskDM>.Clone()
            => (EditDrawingParameterFromModelTaskDM)Clone();
        /// <summary>
        /// Names must match in length and order under each entry's Equals, so lists [a, b] and [b,
        /// a] make two tasks unequal. The string check with == is ordinal and case-sensitive.
        /// </summary>
        public bool Equals(EditDrawingParameterFromModelTaskDM? other)
        {
            // return false if other is null
            if (other is null) return false;
            // return true if both are the same object; recommended performance optimization
            if (ReferenceEquals(this, other)) return true;
            // Check P/S objects for equality
            return true && base.Equals(other) &&
                Names.SequenceEqual(other.Names) &&
                ModelMode == other.ModelMode &&
                SelectedModelParameter == other.SelectedModelParameter;
        }
        /// <summary>
        /// Null or another type gives false; a match defers to the typed Equals.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return obj is EditDrawingParameterFromModelTaskDM other && Equals(other);
        }
        public override string ToString()
        {
            return $"{base.ToString()} - Edit Drawing Parameter From Model {string.Join(", ", Names.Select(n => n.ToString()))} , {ModelMode} , {SelectedModelParameter}";
        }
    }
}
