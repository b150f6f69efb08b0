/*
 * Holds the settings of a view-setting task: a RegexValue Name, an IsStandardViewEnabled flag, and
 * the Creo model kinds in scope, which default to every solid kind. Unlike the renamer, Name sits
 * on an explicit _regex field that carries the XML attribute. Equals compares the base state, then
 * Name, then the flag. Clone creates a new instance and uses CloneFrom to copy the base state,
 * clone Name and copy the flag. ToString appends Name.Value and the flag to the base text.
 */
using GTViewModelPalette;
using System.Collections.ObjectModel;
using ModelProcessorControls.DataClasses;
using GTViewModelPalette.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.ModelViews.ViewSetter
{
    [GTXmlType("ViewSetterTask")]
    [Categorized(Category.ModelViews)]
    [TaskColor(TaskColor.Changing)]
    [TaskViewModel(typeof(ViewSetterTaskVM))]
    [TitleKey("Tasks_ViewSetterTask_Title")]
    [DescriptionKey("Tasks_ViewSetterTask_Description")]
    [TaskScope(Scope.Body)]
    [HelpKey("mp_Task_SetView")]
    [Since(2024, 5, 28)]
    public sealed class ViewSetterTaskDM : AbsTaskDM,
                                           IEquatable<ViewSetterTaskDM>,
                                           IDeepCopyable<ViewSetterTaskDM>
    {
        [GTXmlField("CreoScope")]
        private ObservableCollection<CreoModelTypes> _creoMdlScope;

        public ViewSetterTaskDM()
        {
            // Sets one CreoModelTypes entry for each kind from AllSolidCreoModelKinds.
            _creoMdlScope = [.. CreoModelKindExtensions.AllSolidCreoModelKinds().Select(kind => new CreoModelTypes(kind))];
        }

        internal override ObservableCollection<CreoModelTypes> CreoModelScope
        {
            get { return _creoMdlScope; }
            // Null is refused with ArgumentNullException, so the scope stays non-null.
            set { _creoMdlScope = value ?? throw new ArgumentNullException(nameof(CreoModelScope), "Argument cannot be null"); }
        }

        /// <summary>
        /// nameof(Name) makes the XML key "Name", the same as the public property name, even though
        /// the attribute sits on the field.
        /// </summary>
        [GTXmlField(nameof(Name))]
        private RegexValue _regex = new RegexValue();

        public RegexValue Name
        {
            get { return _regex; }
            set { _regex = value; }
        }

        /// <summary>
        /// The field: target puts the XML attribute on the compiler-generated backing field; the
        /// value defaults to false.
        /// </summary>
        [field: GTXmlField(nameof(IsStandardViewEnabled))]
        public bool IsStandardViewEnabled { get; set; }

        public bool Equals(ViewSetterTaskDM? other)
        {
            if(other is null)
            {
                return false;
            }
            if(ReferenceEquals(this, other))
            {
                return true;
            }
            // The base state is compared first; bool.Equals then compares the flag by value, so
            // true against false makes the tasks unequal.
            return base.Equals(other) &&
                Name.Equals(other.Name) &&
                IsStandardViewEnabled.Equals(other.IsStandardViewEnabled);
        }

        public override bool Equals(object? obj)
        {
            if(!ReferenceEquals(this, obj))
            {
                // Gives true for the same reference, and false for null or any other type.
                return obj is ViewSetterTaskDM other && Equals(other);
            }

            return true;
        }

        ViewSetterTaskDM IDeepCopyable<ViewSetterTaskDM>.Clone()
        {
            // Forwards to the public Clone, so both ways of copying agree.
            return Clone();
        }

        public override ViewSetterTaskDM Clone()
        {
            var clone = new ViewSetterTaskDM();
            // The new instance's defaults are overwritten by CloneFrom.
            clone.CloneFrom(this);
            return clone;
        }

        public override void CloneFrom(object instance)
        {
            ArgumentNullException.ThrowIfNull(instance);
            // Null throws ArgumentNullException first; any type other than ViewSetterTaskDM throws
            // InvalidCastException at the cast.
            var copy = (ViewSetterTaskDM)instance;
            base.CloneFrom(copy);
            // Name gets its own RegexValue from Clone instead of sharing the source's reference;
            // the bool is copied by value.
            Name = copy.Name.Clone();
            IsStandardViewEnabled = copy.IsStandardViewEnabled;
        }

        public override string ToString()
        {
            // With base text "T", a Name.Value of "^Iso" and the flag set, the result is "T {Name:
            // ^Iso, IsStandardViewEnabled: True}".
            return string.Join(' ', [base.ToString(), $"{{Name: {Name.Value}, IsStandardViewEnabled: {IsStandardViewEnabled}}}"]);
        }
    }
}
