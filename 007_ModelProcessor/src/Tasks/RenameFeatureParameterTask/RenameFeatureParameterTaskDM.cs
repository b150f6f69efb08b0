/*
 * Holds the settings of a task that renames feature parameters. The attributes register its XML
 * name, view model, category, text keys and body scope, and the class keeps an ordered list of
 * rename operations and the Creo model kinds it covers. Clone makes a new instance and fills it
 * through CloneFrom, and Equals compares the base state and then the operation lists.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessor.Tasks.RenameParameterTask;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;

namespace ModelProcessor.Tasks.RenameFeatureParameterTask
{
    [GTXmlType("RenameFeatureParameter")]
    [TaskViewModel(typeof(RenameFeatureParameterTaskVM))]
    [Categorized(Category.Parameter)]
    [TitleKey("Tasks_RenameFeatureParameterTask_Title")]
    [DescriptionKey("Tasks_RenameFeatureParameterTask_Description")]
    [TaskColor(TaskColor.Changing)]
    [TaskScope(Scope.Body)]
    [HelpKey("mp_Task_RenameFeatureParam")]
    [Since(2024, 10, 30)]
    public sealed class RenameFeatureParameterTaskDM : AbsTaskWithFeatureFilterDM,
        IDeepCopyable<RenameFeatureParameterTaskDM>,
        ICloneable,
        IEquatable<RenameFeatureParameterTaskDM>
    {
        public override void CloneFrom(object instance)
        {
            var other = (RenameFeatureParameterTaskDM)instance;
            // Each operation is cloned into a new collection, so editing the copy leaves the
            // source list untouched.
            RenameOps = new ObservableCollection<ParameterRenameOpDM>(other.RenameOps.Select(o => o.Clone()));
            base.CloneFrom(other);
        }
        public override AbsTaskNodeDM Clone()
        {
            var clone = new RenameFeatureParameterTaskDM();
            clone.CloneFrom(this);
            return clone;
        }


        /// <summary>
        /// The cast holds because Clone in this class always builds this type.
        /// </summary>
        RenameFeatureParameterTaskDM IDeepCopyable<RenameFeatureParameterTaskDM>.Clone() => (RenameFeatureParameterTaskDM)Clone();
        public bool Equals(RenameFeatureParameterTaskDM other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            // SequenceEqual is order-sensitive, so the same operations in swapped order make two
            // tasks unequal.
            return base.Equals(other)
                && RenameOps.SequenceEqual(other.RenameOps);
        }
        public override bool Equals(object obj)
            => ReferenceEquals(this, obj) || (obj is RenameFeatureParameterTaskDM dm && Equals(dm));
        /// <summary>
        /// Operations are joined with ", ", and an empty list leaves nothing after the colon.
        /// </summary>
        public override string ToString()
            => $"{base.ToString()} - Rename Parameters: {string.Join(", ", RenameOps)}";

        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; }
            = new ObservableCollection<CreoModelTypes>(CreoModelKindExtensions.AllCreoModelKinds().Select(kind => new CreoModelTypes(kind)));


        /// <summary>
        /// A new task starts with one blank operation, so there is a row to edit.
        /// </summary>
        [field: GTXmlField("RenameOps")]
        public ObservableCollection<ParameterRenameOpDM> RenameOps { get; set; } = new ObservableCollection<ParameterRenameOpDM> { new ParameterRenameOpDM() };
    }
}
