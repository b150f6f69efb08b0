/*
 * Describes the settings of a task that has no options of its own, which can be cloned and
 * compared; beyond the base task its only data is a default model scope. The TaskViewModel
 * attribute ties it to CancelFeatureInsertPositionTaskVM, whose SettingsView attribute in turn
 * names an empty settings UI. Clone builds a fresh instance and fills it through CloneFrom. Once
 * null and identity are settled, both Equals overloads leave the answer to the base comparison.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.CancelFeatureInsertPositionTask
{
    [GTXmlType("CancelFeatureInsertPosition")]
    [Categorized(Category.Model)]
    [TaskColor(TaskColor.Environment)]
    [TaskViewModel(typeof(CancelFeatureInsertPositionTaskVM))]
    [TitleKey("Tasks_CancelFeatureInsertPositionTask_Title")]
    [DescriptionKey("Tasks_CancelFeatureInsertPositionTask_Description")]
    [TaskScope(Scope.Body)]
    [HelpKey("mp_Task_CancelFeatInsPos")]
    [Since(2024, 11, 27)]
    public sealed class CancelFeatureInsertPositionTaskDM : AbsTaskDM, ModelProcessorControls.DataClasses.IDeepCopyable<CancelFeatureInsertPositionTaskDM>
    {
        /// <summary>
        /// The field: target puts the XML attribute on the compiler-generated backing field, not on
        /// the property. The default scope holds one CreoModelTypes for each kind returned by
        /// AllSolidCreoModelKinds.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new (CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

        public override void CloneFrom(object instance)
        {
            // An argument of any other type makes this cast throw InvalidCastException before any
            // state is copied.
            var other = (CancelFeatureInsertPositionTaskDM)instance;
            base.CloneFrom(other);
        }

        public override AbsTaskNodeDM Clone()
        {
            var cloned = new CancelFeatureInsertPositionTaskDM();
            cloned.CloneFrom(this);
            return cloned;
        }

        CancelFeatureInsertPositionTaskDM ModelProcessorControls.DataClasses.IDeepCopyable<CancelFeatureInsertPositionTaskDM>.Clone()
        {
            return (CancelFeatureInsertPositionTaskDM)Clone();
        }

        public bool Equals(CancelFeatureInsertPositionTaskDM other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return true
                && base.Equals(other);
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || obj is CancelFeatureInsertPositionTaskDM other && Equals(other);
        }

        public override string ToString()
        {
            return base.ToString() + " - Cancel Feature Insert Position";
        }
    }
}
