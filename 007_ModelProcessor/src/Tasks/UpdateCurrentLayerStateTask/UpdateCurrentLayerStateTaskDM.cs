/*
 * Describes a body-only layer task with no settings of its own. Its scope defaults to the kinds
 * from AllSolidCreoModelKinds. Clone creates an instance and runs CloneFrom, which casts the
 * source and copies only the base state. Equals likewise compares only the inherited state.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.UpdateCurrentLayerStateTask
{
    [GTXmlType("UpdateCurrentLayerState")]
    [Categorized(Category.Layer)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(UpdateCurrentLayerStateTaskVM))]
    [TitleKey("Tasks_UpdateCurrentLayerStateTask_Title")]
    [DescriptionKey("Tasks_UpdateCurrentLayerStateTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026, 4, 27)]
    [HelpKey("mp_Task_UpdateLayerState")]
    public sealed class UpdateCurrentLayerStateTaskDM : AbsTaskDM, IDeepCopyable<UpdateCurrentLayerStateTaskDM>, IEquatable<UpdateCurrentLayerStateTaskDM>
    {
        /// <summary>
        /// The default holds one entry for each kind from AllSolidCreoModelKinds.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));
        public override void CloneFrom(object instance)
        {
            // The cast throws for a source of another type; otherwise only the base state is
            // copied.
            var other = (UpdateCurrentLayerStateTaskDM)instance;
            base.CloneFrom(other);
        }

        public override AbsTaskNodeDM Clone()
        {
            var copy = new UpdateCurrentLayerStateTaskDM();
            copy.CloneFrom(this);
            return copy;
        }

        UpdateCurrentLayerStateTaskDM IDeepCopyable<UpdateCurrentLayerStateTaskDM>.Clone()
        {
            return (UpdateCurrentLayerStateTaskDM)Clone();
        }

        public bool Equals(UpdateCurrentLayerStateTaskDM? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The class has no own fields, so equality is the base comparison.
            return base.Equals(other);
        }

        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // A null object or one of another type gives false.
            return obj is UpdateCurrentLayerStateTaskDM other && Equals(other);
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Update Current Layer State";
        }
    }
}
