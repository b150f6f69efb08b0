/*
 * Describes a body-only cross-section task with no settings of its own. By default its scope
 * covers the kinds that AllSolidCreoModelKinds returns. CloneFrom checks the type with a cast and
 * then defers to the base, and Clone builds a copy through it. Equals compares only the inherited
 * task state.
 */
using System;
using System.Linq;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using GTViewModelPalette;
using System.Collections.ObjectModel;
using ModelProcessor.UI;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.UpdateAllCrossSectionsTask
{
    [GTXmlType("UpdateAllCrossSections")]
    [Categorized(Category.CrossSection)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(UpdateAllCrossSectionsTaskVM))]
    [TitleKey("Tasks_UpdateAllCrossSectionsTask_Title")]
    [DescriptionKey("Tasks_UpdateAllCrossSectionsTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2025, 2, 26)]
    [HelpKey("mp_Task_UpdateCrossSections")]
    public sealed class UpdateAllCrossSectionsTaskDM : AbsTaskDM, IDeepCopyable<UpdateAllCrossSectionsTaskDM>, IEquatable<UpdateAllCrossSectionsTaskDM>
    {
        /// <summary>
        /// The default holds one entry for each kind from AllSolidCreoModelKinds rather than from
        /// AllCreoModelKinds.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));
        public override void CloneFrom(object instance)
        {
            // The cast rejects a source of another type with InvalidCastException before any state
            // is copied.
            var other = (UpdateAllCrossSectionsTaskDM)instance;
            base.CloneFrom(other);
        }

        public override AbsTaskNodeDM Clone()
        {
            var copy = new UpdateAllCrossSectionsTaskDM();
            copy.CloneFrom(this);
            return copy;
        }

        UpdateAllCrossSectionsTaskDM IDeepCopyable<UpdateAllCrossSectionsTaskDM>.Clone()
        {
            return (UpdateAllCrossSectionsTaskDM)Clone();
        }

        public bool Equals(UpdateAllCrossSectionsTaskDM? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // There are no extra fields, so the base comparison decides equality.
            return base.Equals(other);
        }

        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // A null object or one of another type gives false.
            return obj is UpdateAllCrossSectionsTaskDM other && Equals(other);
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Update all cross sections";
        }
    }
}
