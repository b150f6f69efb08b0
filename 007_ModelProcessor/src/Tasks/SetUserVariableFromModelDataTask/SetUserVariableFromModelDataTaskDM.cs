/*
 * Holds the settings of a task that sets the user variable in VariableName to the content of the
 * aux data slot in SlotName. Its attributes give a body and header scope and name the view model,
 * title and description. CloneFrom copies base state and then both names. Clone makes a new
 * instance and fills it through CloneFrom, and the typed IDeepCopyable.Clone casts that result
 * back to this type. Equals and ToString both build on the base class result. The view below binds
 * its data context to the view model.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetUserVariableFromModelDataTask
{
    [GTXmlType("SetUserVariableFromModelData")]
    [Categorized(Category.ModelProcessor)]
    [TaskColor(TaskColor.Variable)]
    [TaskViewModel(typeof(SetUserVariableFromModelDataTaskVM))]
    [TitleKey(key: "Tasks_SetUserVariableFromModelDataTask_Title")]
    [DescriptionKey(key: "Tasks_SetUserVariableFromModelDataTask_Description")]
    [TaskScope(Scope.Body, Scope.Header)]
    [Since(2025, 12, 9)]
    public sealed class SetUserVariableFromModelDataTaskDM : AbsTaskDM, ModelProcessorControls.DataClasses.IDeepCopyable<SetUserVariableFromModelDataTaskDM>, System.ICloneable, System.IEquatable<SetUserVariableFromModelDataTaskDM>
    {
        /// <summary>
        /// The field: target places the attribute on the backing field. The default scope is built
        /// from every kind in AllCreoModelKinds, each wrapped in a CreoModelTypes.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

        [field: GTXmlField("SlotName")]
        public string SlotName { get; set; } = "";

        [field: GTXmlField("VariableName")]
        public string VariableName { get; set; } = "";

        #region cloning

        public override void CloneFrom(object instance)
        {
            // A different task type throws InvalidCastException here, so CloneFrom only accepts
            // instances of this class.
            var copyFrom = (SetUserVariableFromModelDataTaskDM)instance;

            // The base copy runs before the two names are set.
            base.CloneFrom(copyFrom);

            SlotName = copyFrom.SlotName;
            VariableName = copyFrom.VariableName;
        }

        public override AbsTaskNodeDM Clone()
        {
            var t = new SetUserVariableFromModelDataTaskDM();
            t.CloneFrom(this);
            return t;
        }

        SetUserVariableFromModelDataTaskDM ModelProcessorControls.DataClasses.IDeepCopyable<SetUserVariableFromModelDataTaskDM>.Clone()
        {
            // The cast cannot fail, because Clone on this sealed class always constructs this
            // type.
            return (SetUserVariableFromModelDataTaskDM)Clone();
        }

        /// <summary>
        /// The checks go in order: null gives false, the same reference gives true, and otherwise
        /// base state, VariableName and SlotName must all match by case-sensitive ordinal
        /// comparison.
        /// </summary>
        public bool Equals(SetUserVariableFromModelDataTaskDM? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            var val = true
                && base.Equals(other)
                && VariableName.Equals(other.VariableName)
                && SlotName.Equals(other.SlotName);

            return val;
        }

        public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetUserVariableFromModelDataTaskDM other && Equals(other);

        public override string ToString()
        {
            return base.ToString() +
                $" - Set User Variable {VariableName} to the content of aux data slot {SlotName}";
        }
        #endregion
    }
    public partial class SetUserVariableFromModelDataTaskView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Setting DataContext before InitializeComponent means bindings in the markup resolve
        /// against the view model from the start.
        /// </summary>
        public SetUserVariableFromModelDataTaskView(SetUserVariableFromModelDataTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
