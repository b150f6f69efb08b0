/*
 * Holds the settings of a checkout task: one instance-level choice plus a default scope of every
 * kind from AllCreoModelKinds. CloneFrom copies base state and then the instance level, and Clone
 * builds a fresh object and fills it that way. The explicit IDeepCopyable Clone narrows the result
 * back to this type. Equality needs equal base state and the same instance level, and ToString
 * shows the level in parentheses.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.CheckoutModelTask
{
    [GTXmlType("CheckoutModel")]
    [Categorized(Category.Windchill)]
    [TaskColor(TaskColor.Environment)]
    [TaskViewModel(typeof(CheckoutModelTaskVM))]
    [TitleKey("Tasks_CheckoutModelTask_Title")]
    [DescriptionKey("Tasks_CheckoutModelTask_Description")]
    [TaskScope(Scope.Body)]
    [HelpKey("mp_Task_CheckoutModel")]
    [Since(2024,10,15)]
    public sealed class CheckoutModelTaskDM : AbsTaskDM, ModelProcessorControls.DataClasses.IDeepCopyable<CheckoutModelTaskDM>
    {
        [field: GTXmlField("InstanceLevel")]
        public CheckoutModelInstanceLevel InstanceLevel { get; set; }

        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

        public override void CloneFrom(object instance)
        {
            var other = (CheckoutModelTaskDM)instance;
            base.CloneFrom(other);
            InstanceLevel = other.InstanceLevel;
        }

        public override AbsTaskNodeDM Clone()
        {
            var cloned = new CheckoutModelTaskDM();
            cloned.CloneFrom(this);
            return cloned;
        }

        CheckoutModelTaskDM ModelProcessorControls.DataClasses.IDeepCopyable<CheckoutModelTaskDM>.Clone()
        {
            // The cast cannot fail, because Clone always constructs a CheckoutModelTaskDM.
            return (CheckoutModelTaskDM)Clone();
        }

        public bool Equals(CheckoutModelTaskDM other)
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
                && base.Equals(other)
                && InstanceLevel.Equals(other.InstanceLevel);
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || obj is CheckoutModelTaskDM other && Equals(other);
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Checkout Model ({InstanceLevel} Instances)";
        }
    }
}
