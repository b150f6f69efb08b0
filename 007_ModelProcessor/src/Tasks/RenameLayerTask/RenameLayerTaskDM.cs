/*
 * Holds the settings of a layer rename task: a list of RegexValueTuple entries and a CopyElements
 * flag. Its attributes register the XML name, view model, category, text keys and body scope.
 * CloneFrom copies the base state, clones each entry into a new list and copies the flag, and both
 * Clone and the explicit IDeepCopyable version go through it. Equals needs the base state, the
 * entries in the same order and the same flag.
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

namespace ModelProcessor.Tasks.RenameLayerTask
{
    [GTXmlType("RenameLayer")]
    [TaskViewModel(typeof(RenameLayerTaskVM))]
    [Categorized(Category.Layer)]
    [TitleKey("Tasks_RenameLayerTask_Title")]
    [DescriptionKey("Tasks_RenameLayerTask_Description")]
    [TaskColor(TaskColor.Changing)]
    [TaskScope(Scope.Body)]
    [HelpKey("mp_Task_RenameLayers")]
    [Since(2025, 1, 22)]
    public sealed class RenameLayerTaskDM : AbsTaskDM,
        IDeepCopyable<RenameLayerTaskDM>,
        ICloneable,
        IEquatable<RenameLayerTaskDM>
    {
        /// <summary>
        /// Stored under CopyElements and false by default; ToString appends its extra clause only
        /// when it is true.
        /// </summary>
        [field: GTXmlField("CopyElements")]
        public bool CopyElements { get; set; }

        public override void CloneFrom(object instance)
        {
            var other = (RenameLayerTaskDM)instance;
            base.CloneFrom(other);
            Names = new ObservableCollection<RegexValueTuple>(other.Names.Select(n => n.Clone()));
            CopyElements = other.CopyElements;
        }

        public override AbsTaskNodeDM Clone()
        {
            var clone = new RenameLayerTaskDM();
            clone.CloneFrom(this);
            return clone;
        }

        RenameLayerTaskDM IDeepCopyable<RenameLayerTaskDM>.Clone()
            => (RenameLayerTaskDM)Clone();

        public bool Equals(RenameLayerTaskDM other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other)
                && Names.SequenceEqual(other.Names)
                && CopyElements == other.CopyElements;
        }

        public override bool Equals(object obj)
            => ReferenceEquals(this, obj) || (obj is RenameLayerTaskDM dm && Equals(dm));

        /// <summary>
        /// With CopyElements true, the text ends with " and copy all elements" after the joined
        /// entries; with it false, nothing is added.
        /// </summary>
        public override string ToString()
            => base.ToString() + " - Rename Layers "
                + string.Join(", ", Names.Select(n => n.ToString()))
                + (CopyElements ? " and copy all elements" : "");

        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; }
            = new ObservableCollection<CreoModelTypes>(
                Enumerable.Select(
                    CreoModelKindExtensions.AllCreoModelKinds(),
                    v => new CreoModelTypes(v)));

        /// <summary>
        /// Starts empty, so a new task has no rename entries until some are added.
        /// </summary>
        [field: GTXmlField("Names")]
        public ObservableCollection<RegexValueTuple> Names { get; set; } = new ObservableCollection<RegexValueTuple>();
    }
}
