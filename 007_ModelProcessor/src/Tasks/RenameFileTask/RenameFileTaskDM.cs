/*
 * Holds the settings of a file rename task, which adds no fields of its own: everything it stores
 * and compares comes from the file-operation base class. Its attributes register the XML name,
 * view model, category and text keys. Unlike the other rename tasks, it is allowed in the header,
 * body and footer scopes.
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

namespace ModelProcessor.Tasks.RenameFileTask
{
    [GTXmlType("RenameFile")]
    [TaskViewModel(typeof(RenameFileTaskVM))]
    [Categorized(Category.File)]
    [TitleKey("Tasks_RenameFileTask_Title")]
    [DescriptionKey("Tasks_RenameFileTask_Description")]
    [TaskColor(TaskColor.Changing)]
    [TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
    [Since(2026, 4, 13)]
    [HelpKey("mp_Task_RenameFile")]
    public sealed class RenameFileTaskDM : AbsFileOperationTaskDM,
        IDeepCopyable<RenameFileTaskDM>,
        ICloneable,
        IEquatable<RenameFileTaskDM>
    {
        public override void CloneFrom(object instance)
        {
            var other = (RenameFileTaskDM)instance;
            // Only base state exists to copy, so this just casts and delegates.
            base.CloneFrom(other);
        }

        public override AbsTaskNodeDM Clone()
        {
            var clone = new RenameFileTaskDM();
            clone.CloneFrom(this);
            return clone;
        }

        RenameFileTaskDM IDeepCopyable<RenameFileTaskDM>.Clone()
            => (RenameFileTaskDM)Clone();

        public bool Equals(RenameFileTaskDM other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Once the other object is known to be this type, equality reduces to the base check.
            return base.Equals(other);
        }

        public override bool Equals(object obj)
            => ReferenceEquals(this, obj) || (obj is RenameFileTaskDM dm && Equals(dm));

        public override string ToString()
            => base.ToString() + " - Rename";

        /// <summary>
        /// Defaults to every Creo model kind and is serialized under CreoScope.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; }
            = new ObservableCollection<CreoModelTypes>(
                Enumerable.Select(
                    CreoModelKindExtensions.AllCreoModelKinds(),
                    v => new CreoModelTypes(v)));
    }
}
