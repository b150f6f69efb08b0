/*
 * Defines the data model for a feature-filter task labelled as moving features from the footer.
 * Besides CreoModelScope, which defaults to every solid kind, it adds no state to
 * AbsTaskWithFeatureFilterDM. Copying and equality therefore defer to the base class, and the
 * typed Clone casts the result of the base-typed Clone. ToString tags the base text with " - Move
 * from Footer".
 */
using GTViewModelPalette;
using System.Collections.ObjectModel;
using ModelProcessorControls.DataClasses;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.MoveFeatureFromFooterTask
{
    [GTXmlType("MoveFeatureFromFooter")]
    [Categorized(Category.Model)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(MoveFeatureFromFooterTaskVM))]
    [TitleKey("Tasks_MoveFeatureFromFooterTask_Title")]
    [DescriptionKey("Tasks_MoveFeatureFromFooterTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026, 04, 09)]
    [HelpKey("mp_Task_MoveFeatureFromFooter")]
    public sealed class MoveFeatureFromFooterTaskDM : AbsTaskWithFeatureFilterDM,
                                                      IDeepCopyable<MoveFeatureFromFooterTaskDM>,
                                                      IEquatable<MoveFeatureFromFooterTaskDM>
    {
        /// <summary>
        /// An auto-property whose initializer gives one entry per solid kind; the field: target
        /// puts the XML attribute on its backing field.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
            [.. CreoModelKindExtensions.AllSolidCreoModelKinds().Select(static v => new CreoModelTypes(v))];

        public override void CloneFrom(object instance)
        {
            // The class has no fields of its own, so copying the base state is all that is needed;
            // any type other than this one throws InvalidCastException here.
            var copy = (MoveFeatureFromFooterTaskDM)instance;
            base.CloneFrom(copy);
        }

        /// <summary>
        /// Declared to return AbsTaskNodeDM but always builds a MoveFeatureFromFooterTaskDM, which
        /// is what makes the cast in the typed Clone below hold.
        /// </summary>
        public override AbsTaskNodeDM Clone()
        {
            var clone = new MoveFeatureFromFooterTaskDM();
            clone.CloneFrom(this);
            return clone;
        }

        MoveFeatureFromFooterTaskDM IDeepCopyable<MoveFeatureFromFooterTaskDM>.Clone()
        {
            // The cast cannot fail, because the Clone above constructs this exact type and the
            // sealed class cannot override it.
            return (MoveFeatureFromFooterTaskDM)Clone();
        }

        public bool Equals(MoveFeatureFromFooterTaskDM? other)
        {
            if(other is null)
            {
                return false;
            }
            if(ReferenceEquals(this, other))
            {
                return true;
            }

            // With no fields of its own, the typed comparison is entirely the base state's.
            return base.Equals(other);
        }

        public override bool Equals(object? obj)
        {
            if(!ReferenceEquals(this, obj))
            {
                // The type pattern keeps this task unequal to tasks of other types, including the
                // to-footer task, even when their base state matches; null gives false.
                return obj is MoveFeatureFromFooterTaskDM other && Equals(other);
            }
            return true;
        }

        public override string ToString()
        {
            // With base text "T", the result is "T - Move from Footer".
            return base.ToString() + " - Move from Footer";
        }
    }
}
