/*
 * Holds the settings of an export task that runs in profile mode and keeps only a persisted
 * model-scope list of its own. Clone creates a new instance through the parameterless constructor
 * and fills it through CloneFrom, which passes the cast source to the base class. Both Equals
 * overloads end in the base comparison, and ToString appends a fixed label to the base text.
 */
using System.Collections.ObjectModel;
using ModelProcessor.Tasks.Attributes;
using GTViewModelPalette;
using CyraRel.Attributes;
using GTViewModelPalette.Attributes;
using ModelProcessorControls.DataClasses;
using ModelProcessor.CommonSource;
using System.Linq;

namespace ModelProcessor.Tasks.ExportParasolidTask
{
    /// <summary>
    /// Data Model for the ExportParasolidTask
    /// </summary>
    [GTXmlType("ExportParasolid")]
    [Categorized(Category.Export)]
    [Tasks.Attributes.TaskColor(TaskColor.Environment)]
    [TaskViewModel(typeof(ExportParasolidTaskVM))]
    [TitleKey("Tasks_ExportParasolidTask_Title")]
    [DescriptionKey("Tasks_ExportParasolidTask_Description")]
    [TaskScope(Scope.Body)]
    [Since(2025,04,08)]
    [HelpKey("mp_Task_ExportParasolid")]
    public sealed class ExportParasolidTaskDM : AbsExportTaskDM, IEquatable<ExportParasolidTaskDM>, IDeepCopyable<ExportParasolidTaskDM>, ICloneable
    {
        public ExportParasolidTaskDM() : base(ExportMode.FromProfile) {}

        /// <summary>
        /// Defaults to one CreoModelTypes entry per kind from AllSolidCreoModelKinds, and the
        /// backing field is stored under the XML name CreoScope.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } =
            new(CreoModelKindExtensions.AllSolidCreoModelKinds().Select(v => new CreoModelTypes(v)));

        #region Copying and Cloning

        public override ExportParasolidTaskDM Clone()
        {
            var cpy = new ExportParasolidTaskDM();
            cpy.CloneFrom(this);
            return cpy;
        }

        public override void CloneFrom(object instance)
        {
            // Throws InvalidCastException when instance is of another type.
            var casted = (ExportParasolidTaskDM)instance;
            base.CloneFrom(casted);
        }

        public bool Equals(ExportParasolidTaskDM other)
        {            
            return base.Equals(other);
        }

        public override bool Equals(object? obj)
        {
            if (obj == null) return false;
            // Null and other types yield false, and the same reference yields true without
            // comparing any fields.
            return ReferenceEquals(this, obj) || obj is ExportParasolidTaskDM asDM && Equals(asDM);
        }
        ExportParasolidTaskDM IDeepCopyable<ExportParasolidTaskDM>.Clone()
        {
            return Clone();
        }
        public override string ToString()
        {
            return base.ToString() + " Export Parasolid";
        }
        #endregion Copying and Cloning
    }
}
