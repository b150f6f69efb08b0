/*
 * Holds the settings of a task that renames features in solid models through a list of
 * RegexValueTuple entries. The attributes register its XML name, view model, category, text keys
 * and body scope. CloneFrom lets the base copy its state and then replaces Names with clones of
 * each entry, and both Clone and the explicit IDeepCopyable version go through it. Equals adds an
 * ordered comparison of Names to the base check.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;

namespace ModelProcessor.Tasks.RenameFeatureTask
{
    [GTXmlType("RenameFeature")]
    [TaskViewModel(typeof(RenameFeatureTaskVM))]
    [Categorized(Category.Model)]
    [TitleKey("Tasks_RenameFeatureTask_Title")]
    [DescriptionKey("Tasks_RenameFeatureTask_Description")]
    [TaskColor(TaskColor.Changing)]
    [TaskScope(Scope.Body)]
    [HelpKey("mp_Task_RenameFeature")]
    [Since(2025, 8, 5)]
    public sealed class RenameFeatureTaskDM : AbsTaskDM,
        IDeepCopyable<RenameFeatureTaskDM>,
        ICloneable,
        IEquatable<RenameFeatureTaskDM>
    {
        public override void CloneFrom(object instance)
        {
            var other = (RenameFeatureTaskDM)instance;
            base.CloneFrom(other);
            // A new collection of cloned entries keeps the copy and the source independent of each
            // other.
            Names = new ObservableCollection<RegexValueTuple>(other.Names.Select(n => n.Clone()));
        }

        public override AbsTaskNodeDM Clone()
        {
            var clone = new RenameFeatureTaskDM();
            clone.CloneFrom(this);
            return clone;
        }

        RenameFeatureTaskDM IDeepCopyable<RenameFeatureTaskDM>.Clone()
            => (RenameFeatureTaskDM)Clone();

        public bool Equals(RenameFeatureTaskDM other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other)
                && Names.SequenceEqual(other.Names);
        }

        public override bool Equals(object obj)
            => ReferenceEquals(this, obj) || (obj is RenameFeatureTaskDM dm && Equals(dm));

        /// <summary>
        /// With two entries, the text is the base text, then " - Rename Features ", then both
        /// entries' strings joined by ", ".
        /// </summary>
        public override string ToString()
            => base.ToString() + " - Rename Features "
                + string.Join(", ", Names.Select(n => n.ToString()));

        /// <summary>
        /// Unlike the parameter task, the default scope lists only the solid Creo model kinds.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; }
            = new ObservableCollection<CreoModelTypes>(
                Enumerable.Select(
                    CreoModelKindExtensions.AllSolidCreoModelKinds(),
                    v => new CreoModelTypes(v)));

        /// <summary>
        /// Starts empty, so a new task renames nothing until entries are added.
        /// </summary>
        [field: GTXmlField("Names")]
        public ObservableCollection<RegexValueTuple> Names { get; set; } = new ObservableCollection<RegexValueTuple>();
    }
}
