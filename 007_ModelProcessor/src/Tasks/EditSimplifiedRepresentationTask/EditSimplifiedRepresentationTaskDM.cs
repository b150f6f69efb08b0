/*
 * Holds the settings of a task that sets a feature mode in matching simplified representations,
 * and supports copying and comparing them. Clone creates an empty instance and fills it through
 * CloneFrom, which lets the base class copy its part first and then copies the three fields of its
 * own. Equals likewise checks the base part before those fields. The typed IDeepCopyable clone
 * casts the result of the same virtual Clone, so both copy paths agree.
 */
using GTViewModelPalette;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System.Collections.ObjectModel;

namespace ModelProcessor.Tasks.EditSimplifiedRepresentationTask
{
    /// <summary>
    /// Gives the features that the feature filter lets through the mode SetToMode in the
    /// simplified representations whose name matches SimpRepName.
    /// </summary>
    [GTXmlType("EditSimplifiedRepresentation")]
    [Categorized(Category.SimpRep)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(EditSimplifiedRepresentationTaskVM))]
    [TitleKey("Tasks_EditSimplifiedRepresentationTask_Title")]
    [DescriptionKey("Tasks_EditSimplifiedRepresentationTask_Description")]
    [TaskScope(Scope.Body)]
    public sealed class EditSimplifiedRepresentationTaskDM : AbsTaskWithFeatureFilterDM, IDeepCopyable<EditSimplifiedRepresentationTaskDM>, IEquatable<EditSimplifiedRepresentationTaskDM>
    {
        /// <summary>
        /// By default the scope holds every kind returned by AllSolidCreoModelKinds, each wrapped
        /// in a new CreoModelTypes.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
            new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

        /// <summary>
        /// The simplified representations to edit.
        /// </summary>
        [field: GTXmlField("SimpRepName")]
        public RegexValue SimpRepName { get; set; } = new();

        /// <summary>
        /// Not initialised, so a new task starts with the default value of
        /// SimplifiedRepresentationFeatureMode.
        /// </summary>
        [field: GTXmlField("SetToMode")]
        public SimplifiedRepresentationFeatureMode SetToMode { get; set; }

        /// <summary>
        /// The simplified representation used for the mode <see cref="SimplifiedRepresentationFeatureMode.UserDefined"/>.
        /// </summary>
        [field: GTXmlField("UserDefSimpRep")]
        public RegexValue UserDefSimpRep { get; set; } = new();

        public override void CloneFrom(object instance)
        {
            // The cast throws InvalidCastException when instance is of another type, so callers
            // must pass an EditSimplifiedRepresentationTaskDM.
            var other = (EditSimplifiedRepresentationTaskDM)instance;
            base.CloneFrom(other);
            // The two RegexValue fields are copied through their Clone method rather than by
            // assigning the reference, while SetToMode is assigned directly.
            SimpRepName = other.SimpRepName.Clone();
            SetToMode = other.SetToMode;
            UserDefSimpRep = other.UserDefSimpRep.Clone();
        }

        public override AbsTaskNodeDM Clone()
        {
            EditSimplifiedRepresentationTaskDM result = new();
            result.CloneFrom(this);
            return result;
        }

        EditSimplifiedRepresentationTaskDM IDeepCopyable<EditSimplifiedRepresentationTaskDM>.Clone()
            => (EditSimplifiedRepresentationTaskDM)Clone();

        public bool Equals(EditSimplifiedRepresentationTaskDM? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other) &&
                SimpRepName.Equals(other.SimpRepName) &&
                SetToMode == other.SetToMode &&
                UserDefSimpRep.Equals(other.UserDefSimpRep);
        }

        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return obj is EditSimplifiedRepresentationTaskDM other && Equals(other);
        }

        public override string ToString()
            => $"{base.ToString()} - Edit simplified representation {SimpRepName}: set to {SetToMode} {UserDefSimpRep}";
    }
}
