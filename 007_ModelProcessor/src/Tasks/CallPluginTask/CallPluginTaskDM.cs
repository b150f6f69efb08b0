/*
 * Stores which plugin-call template a task runs, as an optional Template that is XML-serialized
 * along with a model-scope list that defaults to every model kind. Clone creates a new instance
 * and routes through CloneFrom, which copies the base state first and then clones the template
 * when one is present, leaving Template null otherwise. Equality defers to the base class and then
 * accepts the templates when both are null or when the template's own Equals accepts the other
 * one.
 */
using GTViewModelPalette;
using GTViewModelPalette.Attributes;
using CyraRel.Attributes;
using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using MTE.PluginCallTemplate;
using System.Collections.ObjectModel;
using System.Linq;

namespace ModelProcessor.Tasks.CallPluginTask
{
    /// <summary>
    /// The attributes give the XML element name CallPlugin, the category and color, the mapping to
    /// CallPluginTaskVM, the title and description keys, and the three allowed scopes.
    /// </summary>
    [GTXmlType("CallPlugin")]
    [Categorized(Category.Environment)]
    [TaskColor(TaskColor.Environment)]
    [TaskViewModel(typeof(CallPluginTaskVM))]
    [TitleKey("Tasks_CallPluginTask_Title")]
    [DescriptionKey("Tasks_CallPluginTask_Description")]
    [TaskScope(Scope.Header, Scope.Body, Scope.Footer)]
    [Since(2026, 6, 25)]
    public sealed class CallPluginTaskDM
        : AbsTaskDM, IDeepCopyable<CallPluginTaskDM>
    {
        [field: GTXmlField("Template")]
        public PluginCallTemplateDM? Template { get; set; } = null;

        public override void CloneFrom(object instance)
        {
            CallPluginTaskDM src = (CallPluginTaskDM)instance;

            base.CloneFrom(src);

            Template = src.Template?.Clone();
        }

        public override AbsTaskNodeDM Clone()
        {
            CallPluginTaskDM clone = new();
            clone.CloneFrom(this);
            return clone;
        }

        CallPluginTaskDM IDeepCopyable<CallPluginTaskDM>.Clone()
        {
            return (CallPluginTaskDM)Clone();
        }

        public bool Equals(CallPluginTaskDM? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            var baseEquals = base.Equals(other);
            if (!baseEquals)
            {
                return false;
            }
            // eq1 covers both templates being null and eq2 a set template matched by its own
            // Equals; a null template against a set one makes both false, so the result is false.
            var eq1 = Template == null && other.Template == null;
            var eq2 = Template != null && Template.Equals(other.Template);

            return eq1 || eq2;
        }

        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return Equals(obj as CallPluginTaskDM);
        }

        public override string ToString()
        {
            return $"{base.ToString()} - Call Plugin: {Template}";
        }

        [field: GTXmlField("CreoScope")]
        internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; }
            = [.. CreoModelKindExtensions.AllCreoModelKinds().Select(v => new CreoModelTypes(v))];
    }
}
