/*
 * Holds the settings of a task that sets the user variable in Name to the content of the file in
 * LoadFile. Its attributes name the view model type, the title, description and help keys, and a
 * body and header scope. CloneFrom copies base state and then both strings. Clone builds a fresh
 * instance and fills it through CloneFrom, and the typed IDeepCopyable.Clone casts that result.
 * Equals compares base state and both strings. The view at the end of the file takes the view
 * model as its data context.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.SetUserVariableFromFileTask
{
    [GTXmlType("SetUserVariableFromFile")]
    [Categorized(Category.ModelProcessor)]
    [TaskColor(TaskColor.Variable)]
    [TaskViewModel(typeof(SetUserVariableFromFileTaskVM))]
    [TitleKey(key: "Tasks_SetUserVariableFromFileTask_Title")]
    [DescriptionKey(key: "Tasks_SetUserVariableFromFileTask_Description")]
    [TaskScope(Scope.Body, Scope.Header)]
    [Since(2025, 3, 13)]
    [HelpKey("mp_Task_SetUserVariableFile")]
    public sealed class SetUserVariableFromFileTaskDM : AbsTaskDM, ModelProcessorControls.DataClasses.IDeepCopyable<SetUserVariableFromFileTaskDM>, System.ICloneable, System.IEquatable<SetUserVariableFromFileTaskDM>
    {
        /// <summary>
        /// The field: target puts the attribute on the backing field. By default the scope holds
        /// every kind that AllCreoModelKinds returns, each wrapped in a CreoModelTypes.
        /// </summary>
        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>(CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v)));

        [field: GTXmlField("Name")]
        public string Name { get; set; } = "";

        [field: GTXmlField("LoadFile")]
        public string LoadFile { get; set; } = "";

        #region cloning

        public override void CloneFrom(object instance)
        {
            // The cast throws InvalidCastException when instance is any other type, so only this
            // task type may be passed in.
            var copyFrom = (SetUserVariableFromFileTaskDM)instance;

            // Base state is copied first, then the two strings this class adds.
            base.CloneFrom(copyFrom);

            Name = copyFrom.Name;
            LoadFile = copyFrom.LoadFile;
        }

        public override AbsTaskNodeDM Clone()
        {
            var t = new SetUserVariableFromFileTaskDM();
            // CloneFrom does all the copying, so a field added later must be copied there for
            // clones to carry it.
            t.CloneFrom(this);
            return t;
        }

        SetUserVariableFromFileTaskDM ModelProcessorControls.DataClasses.IDeepCopyable<SetUserVariableFromFileTaskDM>.Clone()
        {
            return (SetUserVariableFromFileTaskDM)Clone();
        }

        /// <summary>
        /// A null other is never equal and the same reference always is. Otherwise base state is
        /// compared first, then Name and LoadFile with case-sensitive ordinal string equality.
        /// </summary>
        public bool Equals(SetUserVariableFromFileTaskDM? other)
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
                && Name.Equals(other.Name)
                && LoadFile.Equals(other.LoadFile);

            return val;
        }

        public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is SetUserVariableFromFileTaskDM other && Equals(other);

        public override string ToString()
        {
            return base.ToString() +
                $" - Set User Variable {Name} to the content of {LoadFile}";
        }
        #endregion
    }
    public partial class SetUserVariableFromFileTaskView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// DataContext is set before InitializeComponent, so bindings in the markup find the view
        /// model as soon as they are created.
        /// </summary>
        public SetUserVariableFromFileTaskView(SetUserVariableFromFileTaskVM viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
