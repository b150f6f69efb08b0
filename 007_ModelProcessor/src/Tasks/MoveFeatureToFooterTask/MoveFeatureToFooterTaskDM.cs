/*
 * Defines the data model for a feature-filter task labelled as moving features to the footer.
 * Besides CreoModelScope, which defaults to every solid kind, it keeps no state outside
 * AbsTaskWithFeatureFilterDM. Cloning and equality go to the base class, and the typed Clone casts
 * the result of the base-typed Clone. ToString adds " - Move to Footer" to the base text.
 */
using GTViewModelPalette;
using System.Collections.ObjectModel;
using ModelProcessorControls.DataClasses;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.MoveFeatureToFooterTask
{
    [GTXmlType("MoveFeatureToFooter")]
    [Categorized(Category.Model)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(MoveFeatureToFooterTaskVM))]
    [TitleKey("Tasks_MoveFeatureToFooterTask_Title")]
    [DescriptionKey("Tasks_MoveFeatureToFooterTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026, 04, 09)]
    [HelpKey("mp_Task_MoveFeatureToFooter")]
    public sealed class MoveFeatureToFooterTaskDM : AbsTaskWithFeatureFilterDM,
                                                    IDeepCopyable<MoveFeatureToFooterTaskDM>,
                                                    IEquatable<MoveFeatureToFooterTaskDM>
    {
        /// <summary>
        /// An auto-property whose initializer gives one entry for each solid kind; the field:
        /// target places the XML attribute on its backing field.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
            [.. CreoModelKindExtensions.AllSolidCreoModelKinds().Select(static v => new CreoModelTypes(v))];

        public override void CloneFrom(object instance)
        {
            // Only the base state needs copying, since the class has no fields of its own; any
            // other type throws InvalidCastException at this cast.
            var copy = (MoveFeatureToFooterTaskDM)instance;
            base.CloneFrom(copy);
        }

        /// <summary>
        /// Declared to return AbsTaskNodeDM, but it always constructs a MoveFeatureToFooterTaskDM,
        /// so the cast in the typed Clone holds.
        /// </summary>
        public override AbsTaskNodeDM Clone()
        {
            var clone = new MoveFeatureToFooterTaskDM();
            clone.CloneFrom(this);
            return clone;
        }

        MoveFeatureToFooterTaskDM IDeepCopyable<MoveFeatureToFooterTaskDM>.Clone()
        {
            // The cast cannot fail: the sealed class's Clone always builds this exact type.
            return (MoveFeatureToFooterTaskDM)Clone();
        }

        public bool Equals(MoveFeatureToFooterTaskDM? other)
        {
            if(other is null)
            {
                return false;
            }
            if(ReferenceEquals(this, other))
            {
                return true;
            }

            // The class has no fields of its own, so the base state settles equality.
            return base.Equals(other);
        }

        public override bool Equals(object? obj)
        {
            if(!ReferenceEquals(this, obj))
            {
                // The type pattern makes the from-footer task and any other type unequal to this
                // one; null gives false.
                return obj is MoveFeatureToFooterTaskDM other && Equals(other);
            }
            return true;
        }

        public override string ToString()
        {
            // With base text "T", the result is "T - Move to Footer".
            return base.ToString() + " - Move to Footer";
        }
    }
}
