/*
 * Holds the settings of a model backup task: a target Path string and a ResetPath flag, both
 * written to and read from XML under their GTXmlField names. Clone builds a fresh instance and
 * fills it through CloneFrom, which copies these two fields and then the base class state; the
 * typed IDeepCopyable Clone reuses the same path. Equality defers to the base class first and then
 * compares Path and ResetPath, so two tasks with the same base state but different targets are
 * unequal.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.License;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.BackupModelTask
{
    /// <summary>
    /// The class attributes supply the XML element name, category, color, title, description and
    /// help keys, the three scopes the task may sit in, and the license kind it needs.
    /// </summary>
    [GTXmlType("BackupModel")]
    [Categorized(Category.Model)]
    [TaskColor(TaskColor.Environment)]

    //needed to assign VM to DM
    [TaskViewModel(typeof(BackupModelTaskVM))]

    [TitleKey("Tasks_BackupModelTask_Title")]
    [DescriptionKey("Tasks_BackupModelTask_Description")]

    [TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
    [HelpKey("mp_Task_BackupModel")]

    [Since(2026, 1, 12)]
    [RequiredLicense(LicenseKind.Rework)]
    public sealed class BackupModelTaskDM
        : AbsTaskDM, IDeepCopyable<BackupModelTaskDM>
    {
        public override void CloneFrom(object instance)
        {
            var src = (BackupModelTaskDM)instance;
            // Path and ResetPath are a string and a bool, so plain assignment gives the copy its
            // own values; all other state comes from base.CloneFrom.
            Path = ((BackupModelTaskDM)instance).Path;
            ResetPath = ((BackupModelTaskDM)instance).ResetPath;

            base.CloneFrom(src);
        }

        public override AbsTaskNodeDM Clone()
        {
            BackupModelTaskDM clone = new();
            clone.CloneFrom(this);
            return clone;
        }

        BackupModelTaskDM IDeepCopyable<BackupModelTaskDM>.Clone()
        {
            return (BackupModelTaskDM)Clone();
        }

        public bool Equals(BackupModelTaskDM? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (!base.Equals(other))
            {
                return false;
            }

            if (!Path.Equals(other.Path))
            {
                return false;
            }

            return ResetPath.Equals(other.ResetPath);
        }

        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The as cast yields null for any other type, and the typed Equals returns false on
            // null.
            return Equals(obj as BackupModelTaskDM);
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Backup Model to {Path} - {ResetPath}";
        }

        /// <summary>
        /// Defaults to one entry per value the model-kind extension returns, so a new backup task
        /// covers every kind.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; }
            = [.. CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v))];

        [field: GTXmlField("Path")]
        public string Path { get; set; } = "";

        [field: GTXmlField("ResetPath")]
        public bool ResetPath { get; set; } = true;
    }
}
