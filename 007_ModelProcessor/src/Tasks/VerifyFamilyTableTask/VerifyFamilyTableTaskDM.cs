using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;

namespace ModelProcessor.Tasks.VerifyFamilyTableTask
{
    /// <summary>
    /// Named "VerifyFamilyTable" because "VerifyFamilyTableTask" is taken in older versions.
    ///
    /// The task loads all instances in the selected scope and pulls all parameters.
    /// In additional, it collapses the instance tree, forcing Creo to resync all instances.
    ///
    /// This can be requested from the Creo engineers as a temporary workaround while PTC figures out
    /// the root cause and then implements a full fix for why all instances were show as NotRegenerated in Creo.
    /// This issue began in Creo 11.1 / Creo 11.2.
    /// </summary>
    [GTXmlType("VerifyFamilyTable")]
    [Categorized(Category.FamilyTable)]
    [TaskColor(TaskColor.Environment)]
    [TaskViewModel(typeof(VerifyFamilyTableTaskVM))]
    [TitleKey("Tasks_VerifyFamilyTableTask_Title")]
    [DescriptionKey("Tasks_VerifyFamilyTableTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2025, 8, 5)]
    [HelpKey("mp_Task_VerifyFamTable")]
    public sealed class VerifyFamilyTableTaskDM : AbsTaskDM, IDeepCopyable<VerifyFamilyTableTaskDM>, IEquatable<VerifyFamilyTableTaskDM>
    {
        /// <summary>
        /// Stored under the XML name "CreoScope", like the other tasks. By default it lists every
        /// solid model kind, so a new task runs on all solid models until the user narrows the
        /// scope.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

        /// <summary>
        /// Persisted under its own XML field name. Renaming the property is safe, but renaming the
        /// field string breaks loading of saved task lists.
        /// </summary>
        [field: GTXmlField("RegenerateTwice")]
        public bool RegenerateTwice { get; set; }

        /// <summary>
        /// Defaults to false, so a new task verifies all instances in scope rather than only the
        /// unregenerated top-level ones.
        /// </summary>
        [field: GTXmlField("OnlyVerifyUnregeneratedTopLevelInstances")]
        public bool OnlyVerifyUnregeneratedTopLevelInstances { get; set; }


        public VerifyFamilyTableTaskDM()
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other task type. The base class copies its
        /// state first, and then this class copies its own two flags.
        /// </summary>
        public override void CloneFrom(object instance)
        {
            var other = (VerifyFamilyTableTaskDM)instance;
            base.CloneFrom(other);
            RegenerateTwice = other.RegenerateTwice;
            OnlyVerifyUnregeneratedTopLevelInstances = other.OnlyVerifyUnregeneratedTopLevelInstances;
        }

        /// <summary>
        /// Creates a fresh instance and fills it through CloneFrom, so any field added later must
        /// also be copied there or clones will drop it.
        /// </summary>
        public override AbsTaskNodeDM Clone()
        {
            var copy = new VerifyFamilyTableTaskDM();
            copy.CloneFrom(this);
            return copy;
        }

        /// <summary>
        /// The typed interface version reuses the virtual Clone. The cast cannot fail because Clone
        /// always builds this same type.
        /// </summary>
        VerifyFamilyTableTaskDM IDeepCopyable<VerifyFamilyTableTaskDM>.Clone()
        {
            return (VerifyFamilyTableTaskDM)Clone();
        }

        /// <summary>
        /// Two tasks are equal only when the base state and both flags match. A null argument gives
        /// false, and the same reference gives true without comparing fields.
        /// </summary>
        public bool Equals(VerifyFamilyTableTaskDM? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return base.Equals(other) &&
                   RegenerateTwice.Equals(other.RegenerateTwice) &&
                   OnlyVerifyUnregeneratedTopLevelInstances.Equals(other.OnlyVerifyUnregeneratedTopLevelInstances);
        }

        /// <summary>
        /// This returns false for null or for any other type, and then uses the typed comparison.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is VerifyFamilyTableTaskDM other && Equals(other);
        }

        /// <summary>
        /// Shows both flags, for example "... - Verify Family Table (Twice True, Unregenerated
        /// False)".
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()} - Verify Family Table (Twice {RegenerateTwice}, Unregenerated {OnlyVerifyUnregeneratedTopLevelInstances})";
        }
    }
}
