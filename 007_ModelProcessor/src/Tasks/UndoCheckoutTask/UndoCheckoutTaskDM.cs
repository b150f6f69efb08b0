/*
 * Describes a body-only Windchill task that has no settings of its own beyond the Creo model scope
 * it inherits. Clone builds a new instance and fills it through CloneFrom. Because this class does
 * not override CloneFrom, the inherited copy logic decides everything that is copied. Equality
 * depends on the base state alone.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.UndoCheckoutTask
{
    [GTXmlType("UndoCheckout")]
    [Categorized(Category.Windchill)]
    [TaskColor(TaskColor.Environment)]
    [TaskViewModel(typeof(UndoCheckoutTaskVM))]
    [TitleKey("Tasks_UndoCheckoutTask_Title")]
    [DescriptionKey("Tasks_UndoCheckoutTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026, 5, 7)]
    public sealed class UndoCheckoutTaskDM : AbsTaskDM, IDeepCopyable<UndoCheckoutTaskDM>, IEquatable<UndoCheckoutTaskDM>
    {
        /// <summary>
        /// The default holds one entry for each kind from AllCreoModelKinds.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

        /// <summary>
        /// CloneFrom is not overridden here, so the base copy defines the full clone.
        /// </summary>
        public override AbsTaskNodeDM Clone()
        {
            var copy = new UndoCheckoutTaskDM();
            copy.CloneFrom(this);
            return copy;
        }

        UndoCheckoutTaskDM IDeepCopyable<UndoCheckoutTaskDM>.Clone()
        {
            return (UndoCheckoutTaskDM)Clone();
        }

        public bool Equals(UndoCheckoutTaskDM? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The class adds no fields, so two instances compare equal whenever their inherited
            // task state matches.
            return base.Equals(other);
        }

        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // A null object or one of another type gives false.
            return obj is UndoCheckoutTaskDM other && Equals(other);
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Finished undoing checkout of current generic model";
        }
    }
}
