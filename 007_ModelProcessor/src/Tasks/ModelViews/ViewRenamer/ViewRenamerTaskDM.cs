/*
 * Holds the settings of a view-renaming task: a RegexValue Name, a replacement string NewName, and
 * the set of Creo model kinds in scope, which defaults to every solid kind. Equals compares the
 * base task state first, then Name and NewName. Clone makes a fresh instance and hands it to
 * CloneFrom, which copies the base state, clones Name and copies NewName, so both copy paths give
 * the same result. ToString appends Name.Value and NewName to the base text.
 */
using GTViewModelPalette;
using System.Collections.ObjectModel;
using ModelProcessorControls.DataClasses;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ModelViews.ViewRenamer
{
    [GTXmlType("ViewRenamerTask")]
    [Categorized(Category.ModelViews)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(ViewRenamerTaskVM))]
    [TitleKey("Tasks_ViewRenamerTask_Title")]
    [DescriptionKey("Tasks_ViewRenamerTask_Description")]
    [TaskScope(Scope.Body)]
    [HelpKey("mp_Task_RenameView")]
    [Since(2024, 5, 27)]
    public sealed class ViewRenamerTaskDM : AbsTaskDM,
                                            IEquatable<ViewRenamerTaskDM>,
                                            IDeepCopyable<ViewRenamerTaskDM>
    {
        [GTXmlField("CreoScope")]
        private ObservableCollection<CreoModelTypes> _creoMdlScope;

        public ViewRenamerTaskDM()
        {
            // Builds one CreoModelTypes per kind from AllSolidCreoModelKinds, so a new task starts
            // out covering every solid kind.
            _creoMdlScope = [.. CreoModelKindExtensions.AllSolidCreoModelKinds().Select(kind => new CreoModelTypes(kind))];
        }

        internal override ObservableCollection<CreoModelTypes> CreoModelScope
        {
            get { return _creoMdlScope; }
            // Null is rejected with ArgumentNullException, so the scope is never null, whether it
            // was set here or left from the constructor.
            set { _creoMdlScope = value ?? throw new ArgumentNullException(nameof(CreoModelScope), "Argument cannot be null"); }
        }

        [field: GTXmlField(nameof(Name))]
        public RegexValue Name { get; set; } = new RegexValue();

        [field: GTXmlField("NewViewName")]
        public string NewName { get; set; } = "";

        public bool Equals(ViewRenamerTaskDM? other)
        {
            if(other is null)
            {
                return false;
            }
            if(ReferenceEquals(this, other))
            {
                return true;
            }

            // The base state is checked first, and NewName is compared with string ==, which is
            // ordinal and case-sensitive, so "Front" and "front" make two tasks unequal.
            return base.Equals(other) &&
                Name.Equals(other.Name) &&
                NewName == other.NewName;
        }

        public override bool Equals(object? obj)
        {
            // The same reference short-circuits to true; otherwise the type pattern fails for null
            // or any other type, which gives false.
            if(!ReferenceEquals(this, obj))
            {
                return obj is ViewRenamerTaskDM other && Equals(other);
            }

            return true;
        }

        ViewRenamerTaskDM IDeepCopyable<ViewRenamerTaskDM>.Clone()
        {
            // Forwards to the public Clone, so the interface path and the class path give the same
            // copy.
            return Clone();
        }

        public override ViewRenamerTaskDM Clone()
        {
            var clone = new ViewRenamerTaskDM();
            // The clone starts from the constructor defaults, and CloneFrom then overwrites them
            // with this instance's values.
            clone.CloneFrom(this);
            return clone;
        }

        public override void CloneFrom(object instance)
        {
            ArgumentNullException.ThrowIfNull(instance);
            // Null fails at ThrowIfNull first; an instance of any other type throws
            // InvalidCastException at the cast.
            var copy = (ViewRenamerTaskDM)instance;
            base.CloneFrom(copy);
            // Name is copied through RegexValue.Clone rather than by sharing the reference;
            // NewName is an immutable string, so assigning it is enough.
            Name = copy.Name.Clone();
            NewName = copy.NewName;
        }

        public override string ToString()
        {
            // The doubled braces are literal braces; with base text "T", a Name.Value of "^Top"
            // and a NewName of "TOP", the result is "T {Name: ^Top, NewName: TOP}".
            return string.Join(' ', [base.ToString(), $"{{Name: {Name.Value}, NewName: {NewName}}}"]);
        }
    }
}
