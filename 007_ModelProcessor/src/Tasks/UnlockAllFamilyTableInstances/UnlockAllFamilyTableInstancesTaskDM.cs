/*
 * Describes a body-only family-table task with no settings of its own. By default it applies only
 * to parts and assemblies. The CloneFrom override casts its argument and then delegates to the
 * base, and Clone builds a new instance through it. Equals relies on the base comparison alone.
 */
using System;
using System.Collections.ObjectModel;
using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.UnlockAllFamilyTableInstances
{
    [GTXmlType("UnlockAllFamilyTableInstances")]
    [Categorized(Category.FamilyTable)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(UnlockAllFamilyTableInstancesTaskVM))]
    [TitleKey("Tasks_UnlockAllFamilyTableInstancesTask_Title")]
    [DescriptionKey("Tasks_UnlockAllFamilyTableInstancesTask_Description")]
    [TaskScope(Scope.Body)]
    [HelpKey("mp_Task_UnlockInstances")]
    [Since(2024, 3, 22)]
    public sealed class UnlockAllFamilyTableInstancesTaskDM : AbsTaskDM, IDeepCopyable<UnlockAllFamilyTableInstancesTaskDM>, IEquatable<UnlockAllFamilyTableInstancesTaskDM>
    {
        /// <summary>
        /// Unlike the tasks that default to all kinds, this default lists two entries: Part and
        /// Assembly.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new() { new CreoModelTypes(CreoModelKind.Part), new CreoModelTypes(CreoModelKind.Assembly) };
        public override void CloneFrom(object instance)
        {
            // The cast throws if the source is another task type; the base copy is then the whole
            // transfer.
            var other = (UnlockAllFamilyTableInstancesTaskDM)instance;
            base.CloneFrom(other);
        }

        public override AbsTaskNodeDM Clone()
        {
            var copy = new UnlockAllFamilyTableInstancesTaskDM();
            copy.CloneFrom(this);
            return copy;
        }

        UnlockAllFamilyTableInstancesTaskDM IDeepCopyable<UnlockAllFamilyTableInstancesTaskDM>.Clone()
        {
            return (UnlockAllFamilyTableInstancesTaskDM)Clone();
        }

        public bool Equals(UnlockAllFamilyTableInstancesTaskDM? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // With no fields of its own, equality comes down to the inherited state.
            return base.Equals(other);
        }

        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // A null object or one of another type gives false.
            return obj is UnlockAllFamilyTableInstancesTaskDM other && Equals(other);
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Unlock all Family Table Instances";
        }
    }
}
