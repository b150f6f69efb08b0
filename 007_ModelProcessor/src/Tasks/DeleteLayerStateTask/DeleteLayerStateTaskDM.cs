/*
 * Holds the settings of a task that deletes layer states by name: a list of regex values for the
 * names, and a Creo model scope that defaults to every kind from AllSolidCreoModelKinds. Clone
 * creates an empty instance and copies into it through CloneFrom. CloneFrom copies the inherited
 * state first and then rebuilds Names from cloned elements. Equals checks the inherited state and
 * then the name lists.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace ModelProcessor.Tasks.DeleteLayerStateTask
{
    /// <summary>
    /// Identifies and deletes Creo layer states across the Creo model tree based on their name.<br />
    /// Parameters: Layer state names (regex)<br />
    /// </summary>
    [GTXmlType("DeleteLayerState")]
    [Categorized(Category.Layer)]
    [TaskColor(TaskColor.Removing)]
    [TaskViewModel(typeof(DeleteLayerStateTaskVM))]
    [TitleKey("Tasks_DeleteLayerStateTask_Title")]
    [DescriptionKey("Tasks_DeleteLayerStateTask_Description")]
    [TaskScope(Scope.Body)]
    [HelpKey("mp_Task_DelLayerState")]
    [Since(2025, 1, 21)]
    public sealed class DeleteLayerStateTaskDM : AbsTaskDM, IDeepCopyable<DeleteLayerStateTaskDM>, ICloneable, IEquatable<DeleteLayerStateTaskDM>
    {
        [field: GTXmlField("CreoScope")]
        internal sealed override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

        [field: GTXmlField("Names")]
        public ObservableCollection<RegexValue> Names { get; set; } = new ObservableCollection<RegexValue>();

        public override void CloneFrom(object instance)
        {
            DeleteLayerStateTaskDM dm = (DeleteLayerStateTaskDM)instance;
            base.CloneFrom(dm);

            // A new collection filled with each element's Clone result, so adding to or removing
            // from the copy's list leaves the source's list unchanged.
            Names = new ObservableCollection<RegexValue>(dm.Names.Select(n => n.Clone()));
        }

        public override AbsTaskNodeDM Clone()
        {
            DeleteLayerStateTaskDM clone = new();
            clone.CloneFrom(this);
            return clone;
        }

        DeleteLayerStateTaskDM IDeepCopyable<DeleteLayerStateTaskDM>.Clone() => (DeleteLayerStateTaskDM)Clone();

        public bool Equals([AllowNull] DeleteLayerStateTaskDM other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            // SequenceEqual is order-sensitive: names A, B and names B, A count as different, and
            // lists of unequal length never match.
            return true
                && base.Equals(other)
                && Names.SequenceEqual(other.Names);
        }

        public sealed override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return obj is DeleteLayerStateTaskDM dm && Equals(dm);
        }

        /// <summary>
        /// Names are joined with a comma and a space; an empty list leaves nothing after "named".
        /// </summary>
        public sealed override string ToString() => $"{base.ToString()} - Delete all layer states named {string.Join(", ", Names.Select(n => n.ToString()))}";
    }
}
