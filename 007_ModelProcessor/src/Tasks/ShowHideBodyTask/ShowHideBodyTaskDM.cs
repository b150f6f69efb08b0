/*
 * Data model for a body task with one setting of its own, CheckShowOption, which chooses between
 * showing and hiding; body filtering comes from the AbsTaskWithBodyFilterDM base. Clone builds a
 * fresh instance and fills it through CloneFrom, which lets the base copy its state before the
 * flag is added. Equals keeps the same order, comparing base state first and then the flag.
 */
using System;
using System.Collections.ObjectModel;
using GTViewModelPalette;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using GTViewModelPalette.Attributes;
using System.ComponentModel;

namespace ModelProcessor.Tasks.ShowHideBodyTask
{
    /// <summary>
    /// Show or Hide a given set of Bodys
    /// </summary>
    [GTXmlType("ShowHideBody")]
    [Categorized(Category.Body)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(ShowHideBodyTaskVM))]
    [TitleKey("Tasks_ShowHideBodyTask_Title")]
    [DescriptionKey("Tasks_ShowHideBodyTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2026, 3, 12)]
    [HelpKey("mp_Task_ShowHideBody")]
    public sealed class ShowHideBodyTaskDM : AbsTaskWithBodyFilterDM
    , IDeepCopyable<ShowHideBodyTaskDM>, IEquatable<ShowHideBodyTaskDM>
    {
        /// <summary>
        /// Declared with the concrete return type, so callers get a ShowHideBodyTaskDM without a
        /// cast.
        /// </summary>
        public override ShowHideBodyTaskDM Clone()
        {
            var dm = new ShowHideBodyTaskDM();
            dm.CloneFrom(this);
            return dm;
        }

        /// <summary>
        /// <see langword="true" /> sets the stated config options to yes, <see langword="false" /> to no
        /// </summary>
        [field: GTXmlField("CheckShowOption")]
        public bool CheckShowOption { get; set; }

        /// <summary>
        /// By default the scope is parts only, and the property initializer builds a new collection
        /// for each instance.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
            [new CreoModelTypes(CreoModelKind.Part)];

        public override void CloneFrom(object instance)
        {
            // The cast throws InvalidCastException when instance is another type, so only a
            // matching task can be copied into this one.
            var from = (ShowHideBodyTaskDM) instance;
            base.CloneFrom(from);
            CheckShowOption = from.CheckShowOption;
        }

        public bool Equals(ShowHideBodyTaskDM other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other)
                   && CheckShowOption == other.CheckShowOption;
        }

        public override bool Equals(object obj)
        {
            // A null obj, or one of another type, fails the is test and the result is false;
            // otherwise the typed Equals decides.
            return ReferenceEquals(this, obj) || obj is ShowHideBodyTaskDM other && Equals(other);
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Show/Hide Bodies: {CheckShowOption}";
        }
    }
}
