using CyraRel.Attributes;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.ReportParameterTask
{
    /// <summary>
    /// The parameter name to set on the <see cref="ReportParameterTaskDM"/>.
    /// </summary>
    [GTXmlType("ParameterName")]
    public sealed class ParameterNameDM : AbsParameterDM, IDeepCopyable<ParameterNameDM>
    {
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Copies the settings of the passed <see cref="ParameterNameDM"/> to the current instance.
        /// </summary>
        /// <param name="instance"> The <see cref="ParameterNameDM"/> to use as parameter source. This object will not be altered. </param>
        public void CloneFrom(object instance)
        {
            // The cast throws if the instance is not an AbsParameterDM; all copied state comes
            // from the base class.
            base.CloneFrom((AbsParameterDM)instance);
        }

        /// <summary>
        /// Gets a deep copy of this <see cref="ParameterNameDM"/>.
        /// </summary>
        /// <returns> A deep copy of this <see cref="ParameterNameDM"/>. </returns>
        public ParameterNameDM Clone()
        {
            // Clone builds a fresh instance and fills it through CloneFrom, so the copy logic
            // lives in one place.
            ParameterNameDM returnValue = new ParameterNameDM();
            returnValue.CloneFrom(this);
            return returnValue;
        }
    }

    /// <summary>
    /// The parameter model to expose to ui consumers.
    /// </summary>
    public sealed class ParameterNameVM : AbsParameterVM
    {
        private ParameterNameDM dataModel;

        public ParameterNameVM(ParameterNameDM dm) : base(dm)
        {
            dataModel = dm;
        }

        public new ParameterNameDM DataModel
        {
            get { return dataModel; }
        }
    }

    /// <summary>
    /// A task that transfers values held on a Data Source on a Report's XML to Creo parameters on a Model.
    /// </summary>
    [GTXmlType("ReportParameter")]
    [Categorized(Category.Report)]
    [TaskColor(TaskColor.Report)]
    [TaskViewModel(typeof(ReportParameterTaskVM))]
    [TitleKey("Tasks_ReportParameterTask_Title")]
    [DescriptionKey("Tasks_ReportParameterTask_Description")]
    [TaskScope(Scope.Body)]
    [HelpKey($"mp_Task_ReportParameterValue")]
    [Since(2023, 7, 28)]
    public sealed class ReportParameterTaskDM : AbsReportTaskDM, IDeepCopyable<ReportParameterTaskDM>, IEquatable<ReportParameterTaskDM>
    {
        /// <summary>
        /// The creo model types this task's VM will use.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>([.. CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v))]);

        /// <summary>
        /// Whether to set the type parameter.
        /// </summary>
        [field: GTXmlField("ReportType")]
        public bool ReportType { get; set; } = false;

        /// <summary>
        /// Whether to set the designated flag.
        /// </summary>
        [field: GTXmlField("ReportDesignated")]
        public bool ReportDesignated { get; set; } = false;

        /// <summary>
        /// Whether to set the description parameter.
        /// </summary>
        [field: GTXmlField("ReportDescription")]
        public bool ReportDescription { get; set; } = false;

        /// <summary>
        /// Whether to set the report related flag parameter.
        /// </summary>
        [field: GTXmlField("ReportIsRelated")]
        public bool ReportIsRelated { get; set; } = false;

        /// <summary>
        /// Whether to set the restricted flag parameter.
        /// </summary>
        [field: GTXmlField("ReportRestricted")]
        public bool ReportRestricted { get; set; } = false;

        /// <summary>
        /// Whether to set the unit parameter.
        /// </summary>
        [field: GTXmlField("ReportUnit")]
        public bool ReportUnit { get; set; } = false;

        /// <summary>
        /// The list of parameters to set.
        /// </summary>
        [field: GTXmlField("Parameters")]
        public List<ParameterNameDM> Parameters { get; set; } = [];

        /// <summary>
        /// Whether to set the value parameter.
        /// </summary>
        [field: GTXmlField("ReportValue")]
        public bool ReportValue { get; set; } = true;

        /// <inheritdoc/>
        public override ReportParameterTaskDM Clone()
        {
            // Cloning goes through CloneFrom, so any field added to this task must also be copied
            // there to survive Clone.
            ReportParameterTaskDM returnValue = new ReportParameterTaskDM();
            returnValue.CloneFrom(this);
            return returnValue;
        }

        ReportParameterTaskDM IDeepCopyable<ReportParameterTaskDM>.Clone()
        {
            return Clone();
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <inheritdoc/>
        public override void CloneFrom(object instance)
        {
            // The cast yields null for any instance that is not a ReportParameterTaskDM, and the
            // member reads below then throw, so callers must pass this exact type.
            ReportParameterTaskDM source = (instance as ReportParameterTaskDM)!;
            base.CloneFrom(source);
            ReportName = source.ReportName;
            ReportDescription = source.ReportDescription;
            ReportValue = source.ReportValue;
            ReportType = source.ReportType;
            ReportIsRelated = source.ReportIsRelated;
            ReportRestricted = source.ReportRestricted;
            ReportUnit = source.ReportUnit;
            ReportDesignated = source.ReportDesignated;
            // Each parameter is cloned individually so the copy owns its own list and items;
            // editing a copied task's parameters never changes the source.
            Parameters = [.. source.Parameters.Select(p => p.Clone())];
        }

        /// <inheritdoc/>
        public bool Equals(ReportParameterTaskDM? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            bool returnValue = true;
            // Every comparison is combined with &= rather than returning early, so all fields are
            // always evaluated once the null and reference checks pass.
            returnValue &= base.Equals(other);
            returnValue &= ReportName == other.ReportName;
            returnValue &= ReportDescription == other.ReportDescription;
            returnValue &= ReportValue == other.ReportValue;
            returnValue &= ReportType == other.ReportType;
            returnValue &= ReportIsRelated == other.ReportIsRelated;
            returnValue &= ReportRestricted == other.ReportRestricted;
            returnValue &= ReportUnit == other.ReportUnit;
            returnValue &= ReportDesignated == other.ReportDesignated;
            // SequenceEqual is order-sensitive and compares items with their own Equals, so the
            // same parameters in a different order make two tasks unequal.
            returnValue &= Parameters.SequenceEqual(other.Parameters);
            return returnValue;
        }

        public override bool Equals(object? obj)
        {
            // The reference check short-circuits before the type test; any other type or null
            // gives false.
            return ReferenceEquals(this, obj) || (obj is ReportParameterTaskDM other && Equals(other));
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // The options print as bare booleans in a fixed order (description, value, type,
            // related, restricted, unit, designated), so for example "True True False False False
            // False False" means only description and value are set.
            return $"{base.ToString()} - Report Parameter Values into report \"{ReportName}\". Options: [{ReportDescription} {ReportValue} {ReportType} {ReportIsRelated} {ReportRestricted} {ReportUnit} {ReportDesignated}]";
        }
    }
}
