/*
 * Keeps, as a task node, an XML fragment that conversion could not turn into a real task, together
 * with the legacy type name it carried. Its attributes hide it from the palette and allow it in
 * the header, body, footer and resources. Clone builds a blank node and fills it through
 * CloneFrom. Equals requires an equal base part plus identical markup and legacy type.
 */
using System.Collections.ObjectModel;

using GTViewModelPalette;
using GTViewModelPalette.Attributes;

using CyraRel.Attributes;

using ModelProcessor.CommonSource;
using ModelProcessor.Tasks.Attributes;

using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.MissingTask;

/// <summary>
/// This is an internal task to be used ONLY by conversion tools, as it contains a description of the XML tag that could not be converted. 
/// </summary>
[GTXmlType("Missing")]
[Categorized(category: Category.ModelProcessor)]
[TaskColor(TaskColor.Environment)]
[TaskViewModel(typeof(MissingTaskVM))]
[TitleKey("Tasks_MissingTask_Title")]
[DescriptionKey("Tasks_MissingTask_Description")]
[TaskScope(Scope.Header, Scope.Body, Scope.Footer, Scope.Resources)]
[Since(year: 2025, month: 7, day: 29)]
[HideFromPalette("This is an internal marker task for missing converted legacy tasks that can only be created by conversion tools")]
sealed public class MissingTaskDM : AbsTaskDM, IDeepCopyable<MissingTaskDM>, IEquatable<MissingTaskDM>
{
    [field: GTXmlField("MarkupText")]
    public string MarkupText { get; set; } = "";

    [field: GTXmlField("LegacyType")]
    public string LegacyType {get;set; } = "";

    [field: GTXmlField("CreoScope")]
    internal override ObservableCollection<CreoModelTypes> CreoModelScope { get; set; } = new ObservableCollection<CreoModelTypes>();

    public MissingTaskDM()
    {
    }

    public override void CloneFrom(object instance)
    {
        MissingTaskDM origin = (MissingTaskDM)instance;
        // Copies its own two strings first and calls base.CloneFrom afterwards, the reverse of the
        // order the other tasks here use.
        this.MarkupText = origin.MarkupText;
        this.LegacyType = origin.LegacyType;

        base.CloneFrom(origin);
    }

    public override AbsTaskNodeDM Clone()
    {
        MissingTaskDM clone = new MissingTaskDM();
        clone.CloneFrom(this);
        return clone;
    }

    MissingTaskDM IDeepCopyable<MissingTaskDM>.Clone() => (MissingTaskDM)Clone();

    public bool Equals(MissingTaskDM? other)
    {
        return other != null && (
                ReferenceEquals(this, other) || 
                (true && base.Equals(other)
                 &&  MarkupText.Equals(other.MarkupText)
                 &&  LegacyType.Equals(other.LegacyType))
        );
    }

    public override bool Equals(object? obj) => obj is MissingTaskDM other && this.Equals(other);

    public override string ToString()
    {
        // Example: LegacyType Foo and MarkupText <x/> give "<base> - Missing Legacy Task "Foo"
        // from XML: <x/>", with the full markup inline.
        return $"{base.ToString()} - Missing Legacy Task \"{LegacyType}\" from XML: {MarkupText}";
    }

}
