/*
 * Holds the settings of a task that deletes layers by name. It keeps regex layer names, a flag to
 * also delete empty layers, a regex target for moving features, and a Creo model scope that
 * defaults to every kind from AllCreoModelKinds. CloneFrom copies the inherited state first and
 * then replaces Names and MoveFeaturesTo with cloned values, so the copy holds its own list and
 * target object. Equals and ToString read the same three settings.
 */
using GongSolutions.Wpf.DragDrop;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using Newtonsoft.Json.Linq;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace ModelProcessor.Tasks.DeleteLayerTask
{
    /// <summary>
    /// Identifies and deletes Creo layers across the Creo model tree based on their name.<br />
    /// Parameters: Layer names (regex), layer move to, delete empty layers (bool)<br />
    /// </summary>
    [GTXmlType("DeleteLayer")]
    [Categorized(Category.Layer)]
    [TaskColor(TaskColor.Removing)]
    [TaskViewModel(typeof(DeleteLayerTaskVM))]
    [TitleKey("Tasks_DeleteLayerTask_Title")]
    [DescriptionKey("Tasks_DeleteLayerTask_Description")]
    [TaskScope(Scope.Body)]
    [HelpKey("mp_Task_DelLayers")]
    [Since(2025, 1, 20)]
    public sealed class DeleteLayerTaskDM : AbsTaskDM, IDeepCopyable<DeleteLayerTaskDM>, ICloneable, IEquatable<DeleteLayerTaskDM>
    {
        [field: GTXmlField("DeleteEmptyLayers")] public bool DeleteEmptyLayers { get; set; }

        [field: GTXmlField("CreoScope")]
        internal sealed override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>(CreoModelKindExtensions.AllCreoModelKinds().Select(kind => new CreoModelTypes(kind)));

        [field: GTXmlField("Names")]
        public ObservableCollection<RegexValue> Names { get; set; } = new ObservableCollection<RegexValue>();

        [field: GTXmlField("MoveFeaturesTo")]
        public RegexValue MoveFeaturesTo { get; set; } = new RegexValue();

        public override void CloneFrom(object instance)
        {
            DeleteLayerTaskDM dm = (DeleteLayerTaskDM)instance;
            base.CloneFrom(dm);

            Names = new ObservableCollection<RegexValue>(dm.Names.Select(n => n.Clone()));
            DeleteEmptyLayers = dm.DeleteEmptyLayers;
            MoveFeaturesTo = dm.MoveFeaturesTo.Clone();
        }

        public override AbsTaskNodeDM Clone()
        {
            DeleteLayerTaskDM clone = new();
            clone.CloneFrom(this);
            return clone;
        }

        DeleteLayerTaskDM IDeepCopyable<DeleteLayerTaskDM>.Clone() => (DeleteLayerTaskDM)Clone();

        public bool Equals([AllowNull] DeleteLayerTaskDM other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Names must match element by element in the same order. MoveFeaturesTo is compared
            // through its own Equals, so this task's MoveFeaturesTo must not be null.
            return true
                && base.Equals(other)
                && Names.SequenceEqual(other.Names)
                && DeleteEmptyLayers == other.DeleteEmptyLayers
                && MoveFeaturesTo.Equals(other.MoveFeaturesTo);
        }

        public sealed override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return obj is DeleteLayerTaskDM dm && Equals(dm);
        }

        /// <summary>
        /// The text is built in parts: first the joined names, then " and all empty layers" only
        /// when DeleteEmptyLayers is set, then the move target only when MoveFeaturesTo is not
        /// empty. With DeleteEmptyLayers true and an empty target, only the first suffix is
        /// appended.
        /// </summary>
        public sealed override string ToString() => $"{base.ToString()} - Delete all layers named {string.Join(", ", Names.Select(n => n.ToString()))}{(DeleteEmptyLayers ? " and all empty layers" : "")}{(!MoveFeaturesTo.IsEmpty() ? $" and move features to {MoveFeaturesTo}" : "")}";
    }
}
