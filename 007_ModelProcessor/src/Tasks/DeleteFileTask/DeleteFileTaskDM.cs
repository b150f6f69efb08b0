/*
 * Holds the settings of a file-delete task: whether to move the file to the trash bin, plus a Creo
 * model scope that by default lists every kind from AllCreoModelKinds, each wrapped in
 * CreoModelTypes. The GTXml attributes map the class and its backing fields to XML names. Clone
 * builds a fresh instance and fills it through CloneFrom. Equals compares the inherited state
 * before MoveToTrashBin, so two tasks match only when both their inherited and their own settings
 * agree.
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

namespace ModelProcessor.Tasks.DeleteFileTask
{
    /// <summary>
    /// Identifies and deletes a Creo model based on its path and name.<br />
    /// Parameters: move to trash bin (bool)<br />
    /// </summary>
    [GTXmlType("DeleteFile")]
    [Categorized(Category.File)]
    [TaskColor(TaskColor.Removing)]
    [TaskViewModel(typeof(DeleteFileTaskVM))]
    [TitleKey("Tasks_DeleteFileTask_Title")]
    [DescriptionKey("Tasks_DeleteFileTask_Description")]
    [TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
    [Since(2026, 4, 13)]
    [HelpKey("mp_Task_DeleteFile")]
    public sealed class DeleteFileTaskDM : AbsFileOperationTaskDM, IDeepCopyable<DeleteFileTaskDM>, ICloneable, IEquatable<DeleteFileTaskDM>
    {
        [field: GTXmlField("MoveToTrashBin")] public bool MoveToTrashBin { get; set; } = true;

        [field: GTXmlField("CreoScope")]
        internal sealed override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

        public override void CloneFrom(object instance)
        {
            // The hard cast throws InvalidCastException if instance is of any other type; the own
            // flag is copied before the inherited state.
            DeleteFileTaskDM dm = (DeleteFileTaskDM)instance;
            MoveToTrashBin = dm.MoveToTrashBin;

            base.CloneFrom(dm);
        }

        public override AbsTaskNodeDM Clone()
        {
            DeleteFileTaskDM clone = new();
            clone.CloneFrom(this);
            return clone;
        }

        DeleteFileTaskDM IDeepCopyable<DeleteFileTaskDM>.Clone() => (DeleteFileTaskDM)Clone();

        public bool Equals([AllowNull] DeleteFileTaskDM other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;

            // The leading true has no effect on the result; base.Equals is checked first, so a
            // mismatch in inherited state returns false without reading MoveToTrashBin.
            return true
                && base.Equals(other)
                && MoveToTrashBin == other.MoveToTrashBin;
        }

        public sealed override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return obj is DeleteFileTaskDM dm && Equals(dm);
        }

        public sealed override string ToString() => $"{base.ToString()} - Delete (Trash {MoveToTrashBin})";
    }
}
