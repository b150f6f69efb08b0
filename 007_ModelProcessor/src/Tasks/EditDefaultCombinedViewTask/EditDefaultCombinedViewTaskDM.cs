/*
 * Holds the settings of the default combined view task on top of AbsEditCombinedViewTaskDM. It
 * adds three flags: whether annotations are changed, whether supplemental geometry is changed, and
 * whether the layer state is unset. Clone creates a blank instance and fills it through CloneFrom,
 * which copies base state first and then the three flags. Because Clone returns this concrete
 * type, the IDeepCopyable Clone passes it on without a cast. Equals checks base state, then each
 * flag.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.EditDefaultCombinedViewTask
{
    /// <summary>
    /// Edit the default combined view
    /// </summary>
    [GTXmlType("EditDefaultCombinedView")]
    [Categorized(Category.CombinedState)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(EditDefaultCombinedViewTaskVM))]
    [TitleKey("Tasks_EditDefaultCombinedViewTask_Title")]
    [DescriptionKey("Tasks_EditDefaultCombinedViewTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2025, 9, 25)]
    [HelpKey("mp_Task_EditDefaultCombView")]
    public sealed class EditDefaultCombinedViewTaskDM : AbsEditCombinedViewTaskDM, IDeepCopyable<EditDefaultCombinedViewTaskDM>, ICloneable, IEquatable<EditDefaultCombinedViewTaskDM>
    {
        /// <summary>
        /// The default scope holds one CreoModelTypes per kind returned by AllSolidCreoModelKinds,
        /// so a new task covers every kind in that list.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

        /// <summary>
        /// The view model reads this flag as "apply the Annotations value": when it is false,
        /// BindThreeStateAnnotations shows null instead of Annotations.
        /// </summary>
        [field: GTXmlField(nameof(ChangeAnnotations))]
        public bool ChangeAnnotations { get; set; }
        /// <summary>
        /// Plays the same role for SupplementalGeometry that ChangeAnnotations plays for
        /// Annotations.
        /// </summary>
        [field: GTXmlField(nameof(ChangeSupplementalGeometry))]
        public bool ChangeSupplementalGeometry { get; set; }
        [field: GTXmlField(nameof(UnsetLayerState))]
        public bool UnsetLayerState { get; set; }

        /// <summary>
        /// The cast throws for any other task type. The inherited combined-view state is copied
        /// before the three flags here.
        /// </summary>
        public override void CloneFrom(object instance)
        {
            //Downcast the provided instance
            var other = (EditDefaultCombinedViewTaskDM)instance;
            //Call base clone-from method
            base.CloneFrom(other);
            //Explicitly do a deep copy of properties valid for current instance
            ChangeAnnotations = other.ChangeAnnotations;
            ChangeSupplementalGeometry = other.ChangeSupplementalGeometry;
            UnsetLayerState = other.UnsetLayerState;
        }
        /// <summary>
        /// Covariant override that returns the concrete type. CloneFrom overwrites the new
        /// instance's default scope and flags.
        /// </summary>
        public override EditDefaultCombinedViewTaskDM Clone()
        {
            EditDefaultCombinedViewTaskDM result = new();
            result.CloneFrom(this);
            return result;
        }
        /// <summary>
        /// No cast is needed here because Clone already returns EditDefaultCombinedViewTaskDM.
        /// </summary>
        EditDefaultCombinedViewTaskDM IDeepCopyable<EditDefaultCombinedViewTaskDM>.Clone()
            => Clone();
        /// <summary>
        /// Null gives false and the same object gives true; otherwise base state and all three
        /// flags must match.
        /// </summary>
        public bool Equals(EditDefaultCombinedViewTaskDM? other)
        {
            // return false if other is null
            if (other is null) return false;
            // return true if both are the same object; recommended performance optimization
            if (ReferenceEquals(this, other)) return true;
            //Check P/S objects for equality
            return true &&
                base.Equals(other) &&
                ChangeAnnotations.Equals(other.ChangeAnnotations) &&
                ChangeSupplementalGeometry.Equals(other.ChangeSupplementalGeometry) &&
                UnsetLayerState.Equals(other.UnsetLayerState);
        }
        /// <summary>
        /// Null and any non-matching type yield false.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return obj is EditDefaultCombinedViewTaskDM other && Equals(other);
        }
        /// <summary>
        /// The doubled braces emit literal braces. With ChangeAnnotations true,
        /// ChangeSupplementalGeometry false and UnsetLayerState true, the tail reads "(True/False),
        /// Unset {True}".
        /// </summary>
        public override string ToString()
            => $"{base.ToString()} - Edit default combined view: ({ChangeAnnotations}/{ChangeSupplementalGeometry}), Unset {{{UnsetLayerState}}}";
    }
}
